/*
 * Collects a service fee for a given total through an on-screen keypad, percentage buttons,
 * fixed-dollar buttons and a whole-number box. Keypad digits build a two-decimal value in txtInput
 * through addinput. OK turns that value into money, either as typed or as a percentage of the
 * total, and passes it to quickinput; the dollar buttons and Input call quickinput directly.
 * quickinput rejects fees above totalamount, stores the rest in disamount or disamount2, and
 * closes the form. The caller then reads getamount, getamount2, exitstatus, isPercentage and
 * inputAmount.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommonBase;

namespace NorraRo
{
	/// <summary>
	/// Modal dialog that returns one service fee, or two with a split payment, through getamount
	/// and getamount2. Every fee is capped at the total passed to the constructor.
	/// </summary>
	public class frmAddFee : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TextBox txtInput;
		private System.Windows.Forms.GroupBox DisBox;
		private System.Windows.Forms.Button bn5pc;
		private System.Windows.Forms.Button bn10pc;
		private System.Windows.Forms.Button bn15pc;
		private System.Windows.Forms.Button bn20pc;
		private System.Windows.Forms.Button bnback;
		private System.Windows.Forms.Button bnOK;
		private System.Windows.Forms.Button bnC;
		private System.Windows.Forms.Button bnDot;
		private System.Windows.Forms.Button bn0;
		private System.Windows.Forms.Button bn3;
		private System.Windows.Forms.Button bn2;
		private System.Windows.Forms.Button bn1;
		private System.Windows.Forms.Button bn5;
		private System.Windows.Forms.Button bn4;
		private System.Windows.Forms.Button bn8;
		private System.Windows.Forms.Button bn7;
		private System.Windows.Forms.Button bn6;
		private System.Windows.Forms.Button bn9;
		/// <summary>
		/// Set once by the constructor; it caps every fee in quickinput and is the base for percent
		/// mode in bnOK_Click.
		/// </summary>
		private double totalamount;
        /// <summary>
        /// Starts true and is set false only by bnCancel_Click. The form has no control box, so
        /// Cancel, or Escape through CancelButton, is the way out without a fee.
        /// </summary>
        private bool status = true;
		private System.Windows.Forms.GroupBox GroupBox1;
		private System.Windows.Forms.Button bnCancel;
		private System.Windows.Forms.Button bnEnpty;
		private System.Windows.Forms.Button bn30off;
		private System.Windows.Forms.Button bn25off;
		private System.Windows.Forms.Button bn20off;
		private System.Windows.Forms.Button bn15off;
		private System.Windows.Forms.Button bn10off;
		private System.Windows.Forms.Button bn5off;
		private System.Windows.Forms.Button bn2off;
		private System.Windows.Forms.Button bn1off;
		internal System.Windows.Forms.GroupBox GroupBox2;
		internal System.Windows.Forms.RadioButton rbAmount;
		private System.Windows.Forms.TextBox TB_DisNum;
		private System.Windows.Forms.Button btn_Input;
		private System.Windows.Forms.Button bn30pc;
		private System.Windows.Forms.Button bn3pc;
		internal System.Windows.Forms.RadioButton rbPercent;
		/// <summary>
		/// First or only fee. Under CNN.UnionPayment a value of 0 means unset, which decides where
		/// the next fee goes.
		/// </summary>
		private double disamount = 0;
        /// <summary>
        /// Written only when CNN.UnionPayment is set and disamount is already nonzero.
        /// </summary>
        private double disamount2 = 0;

		/// <summary>
		/// False until the first keypad digit, which replaces whatever txtInput shows, such as a
		/// percentage from a preset button. Nothing here sets it false again, so after C or a mode
		/// switch later digits shift the existing text.
		/// </summary>
		private bool upflag = false;

		public double totalAmountwithTax;

		/// <summary>
		/// Mirrors rbPercent through rb_CheckedChanged. Starts false to match rbAmount, which the
		/// designer checks before the handler is attached.
		/// </summary>
		public bool isPercentage = false;

		/// <summary>
		/// Holds the percentage as typed, written by bnOK_Click in percent mode; it stays 0 in
		/// amount mode.
		/// </summary>
		public double inputAmount = 0;

		public double inputAmount2 = 0;



		/// <summary>
		/// InitializeComponent must run first so that the controls exist before the form loads and
		/// shows the total.
		/// </summary>
		public frmAddFee(double total)
		{
			InitializeComponent();
			totalamount = total;
		}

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
		/// The digit buttons use handlers whose numbers don't match their digits, for example bn6
		/// goes to Button20_Click and bn0 to Button17_Click. The decimal-point button is hidden.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
            this.bnback = new System.Windows.Forms.Button();
            this.bnOK = new System.Windows.Forms.Button();
            this.bnC = new System.Windows.Forms.Button();
            this.bnDot = new System.Windows.Forms.Button();
            this.bn0 = new System.Windows.Forms.Button();
            this.bn3 = new System.Windows.Forms.Button();
            this.bn2 = new System.Windows.Forms.Button();
            this.bn1 = new System.Windows.Forms.Button();
            this.bn5 = new System.Windows.Forms.Button();
            this.bn4 = new System.Windows.Forms.Button();
            this.bn8 = new System.Windows.Forms.Button();
            this.bn7 = new System.Windows.Forms.Button();
            this.bn6 = new System.Windows.Forms.Button();
            this.bn9 = new System.Windows.Forms.Button();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.DisBox = new System.Windows.Forms.GroupBox();
            this.bn5pc = new System.Windows.Forms.Button();
            this.bn10pc = new System.Windows.Forms.Button();
            this.bn15pc = new System.Windows.Forms.Button();
            this.bn20pc = new System.Windows.Forms.Button();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.btn_Input = new System.Windows.Forms.Button();
            this.TB_DisNum = new System.Windows.Forms.TextBox();
            this.bnEnpty = new System.Windows.Forms.Button();
            this.bn30off = new System.Windows.Forms.Button();
            this.bn25off = new System.Windows.Forms.Button();
            this.bn20off = new System.Windows.Forms.Button();
            this.bn15off = new System.Windows.Forms.Button();
            this.bn10off = new System.Windows.Forms.Button();
            this.bn5off = new System.Windows.Forms.Button();
            this.bn2off = new System.Windows.Forms.Button();
            this.bn1off = new System.Windows.Forms.Button();
            this.bnCancel = new System.Windows.Forms.Button();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.rbPercent = new System.Windows.Forms.RadioButton();
            this.rbAmount = new System.Windows.Forms.RadioButton();
            this.bn30pc = new System.Windows.Forms.Button();
            this.bn3pc = new System.Windows.Forms.Button();
            this.DisBox.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bnback
            // 
            this.bnback.BackColor = System.Drawing.Color.BurlyWood;
            this.bnback.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnback.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bnback.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnback.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnback.Location = new System.Drawing.Point(10, 247);
            this.bnback.Name = "bnback";
            this.bnback.Size = new System.Drawing.Size(163, 77);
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
            this.bnOK.Location = new System.Drawing.Point(348, 247);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(218, 77);
            this.bnOK.TabIndex = 36;
            this.bnOK.Text = "O&K";
            this.bnOK.UseVisualStyleBackColor = false;
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // bnC
            // 
            this.bnC.BackColor = System.Drawing.Color.BurlyWood;
            this.bnC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnC.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bnC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnC.Location = new System.Drawing.Point(179, 247);
            this.bnC.Name = "bnC";
            this.bnC.Size = new System.Drawing.Size(162, 77);
            this.bnC.TabIndex = 35;
            this.bnC.Text = "C";
            this.bnC.UseVisualStyleBackColor = false;
            this.bnC.Click += new System.EventHandler(this.bnC_Click);
            // 
            // bnDot
            // 
            this.bnDot.BackColor = System.Drawing.Color.BurlyWood;
            this.bnDot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnDot.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bnDot.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnDot.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnDot.Location = new System.Drawing.Point(10, 247);
            this.bnDot.Name = "bnDot";
            this.bnDot.Size = new System.Drawing.Size(105, 77);
            this.bnDot.TabIndex = 34;
            this.bnDot.Text = ".";
            this.bnDot.UseVisualStyleBackColor = false;
            this.bnDot.Visible = false;
            this.bnDot.Click += new System.EventHandler(this.Button18_Click);
            // 
            // bn0
            // 
            this.bn0.BackColor = System.Drawing.Color.BurlyWood;
            this.bn0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn0.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn0.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn0.Location = new System.Drawing.Point(10, 163);
            this.bn0.Name = "bn0";
            this.bn0.Size = new System.Drawing.Size(105, 77);
            this.bn0.TabIndex = 33;
            this.bn0.Text = "0";
            this.bn0.UseVisualStyleBackColor = false;
            this.bn0.Click += new System.EventHandler(this.Button17_Click);
            // 
            // bn3
            // 
            this.bn3.BackColor = System.Drawing.Color.BurlyWood;
            this.bn3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn3.Location = new System.Drawing.Point(348, 163);
            this.bn3.Name = "bn3";
            this.bn3.Size = new System.Drawing.Size(106, 77);
            this.bn3.TabIndex = 32;
            this.bn3.Text = "3";
            this.bn3.UseVisualStyleBackColor = false;
            this.bn3.Click += new System.EventHandler(this.Button16_Click);
            // 
            // bn2
            // 
            this.bn2.BackColor = System.Drawing.Color.BurlyWood;
            this.bn2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn2.Location = new System.Drawing.Point(235, 163);
            this.bn2.Name = "bn2";
            this.bn2.Size = new System.Drawing.Size(106, 77);
            this.bn2.TabIndex = 31;
            this.bn2.Text = "2";
            this.bn2.UseVisualStyleBackColor = false;
            this.bn2.Click += new System.EventHandler(this.Button15_Click);
            // 
            // bn1
            // 
            this.bn1.BackColor = System.Drawing.Color.BurlyWood;
            this.bn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn1.Location = new System.Drawing.Point(122, 163);
            this.bn1.Name = "bn1";
            this.bn1.Size = new System.Drawing.Size(106, 77);
            this.bn1.TabIndex = 30;
            this.bn1.Text = "1";
            this.bn1.UseVisualStyleBackColor = false;
            this.bn1.Click += new System.EventHandler(this.Button14_Click);
            // 
            // bn5
            // 
            this.bn5.BackColor = System.Drawing.Color.BurlyWood;
            this.bn5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn5.Location = new System.Drawing.Point(10, 79);
            this.bn5.Name = "bn5";
            this.bn5.Size = new System.Drawing.Size(105, 77);
            this.bn5.TabIndex = 28;
            this.bn5.Text = "5";
            this.bn5.UseVisualStyleBackColor = false;
            this.bn5.Click += new System.EventHandler(this.Button12_Click);
            // 
            // bn4
            // 
            this.bn4.BackColor = System.Drawing.Color.BurlyWood;
            this.bn4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn4.Location = new System.Drawing.Point(461, 163);
            this.bn4.Name = "bn4";
            this.bn4.Size = new System.Drawing.Size(105, 77);
            this.bn4.TabIndex = 27;
            this.bn4.Text = "4";
            this.bn4.UseVisualStyleBackColor = false;
            this.bn4.Click += new System.EventHandler(this.Button11_Click);
            // 
            // bn8
            // 
            this.bn8.BackColor = System.Drawing.Color.BurlyWood;
            this.bn8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn8.Location = new System.Drawing.Point(348, 79);
            this.bn8.Name = "bn8";
            this.bn8.Size = new System.Drawing.Size(106, 77);
            this.bn8.TabIndex = 25;
            this.bn8.Text = "8";
            this.bn8.UseVisualStyleBackColor = false;
            this.bn8.Click += new System.EventHandler(this.Button9_Click);
            // 
            // bn7
            // 
            this.bn7.BackColor = System.Drawing.Color.BurlyWood;
            this.bn7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn7.Location = new System.Drawing.Point(235, 79);
            this.bn7.Name = "bn7";
            this.bn7.Size = new System.Drawing.Size(106, 77);
            this.bn7.TabIndex = 24;
            this.bn7.Text = "7";
            this.bn7.UseVisualStyleBackColor = false;
            this.bn7.Click += new System.EventHandler(this.Button8_Click);
            // 
            // bn6
            // 
            this.bn6.BackColor = System.Drawing.Color.BurlyWood;
            this.bn6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn6.Location = new System.Drawing.Point(122, 79);
            this.bn6.Name = "bn6";
            this.bn6.Size = new System.Drawing.Size(106, 77);
            this.bn6.TabIndex = 29;
            this.bn6.Text = "6";
            this.bn6.UseVisualStyleBackColor = false;
            this.bn6.Click += new System.EventHandler(this.Button20_Click);
            // 
            // bn9
            // 
            this.bn9.BackColor = System.Drawing.Color.BurlyWood;
            this.bn9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn9.Location = new System.Drawing.Point(461, 79);
            this.bn9.Name = "bn9";
            this.bn9.Size = new System.Drawing.Size(105, 77);
            this.bn9.TabIndex = 26;
            this.bn9.Text = "9";
            this.bn9.UseVisualStyleBackColor = false;
            this.bn9.Click += new System.EventHandler(this.Button10_Click);
            // 
            // txtInput
            // 
            this.txtInput.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInput.Location = new System.Drawing.Point(10, 26);
            this.txtInput.Name = "txtInput";
            this.txtInput.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtInput.Size = new System.Drawing.Size(444, 32);
            this.txtInput.TabIndex = 38;
            this.txtInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInput_KeyPress);
            // 
            // DisBox
            // 
            this.DisBox.Controls.Add(this.bnback);
            this.DisBox.Controls.Add(this.bnC);
            this.DisBox.Controls.Add(this.bnDot);
            this.DisBox.Controls.Add(this.bn0);
            this.DisBox.Controls.Add(this.bn3);
            this.DisBox.Controls.Add(this.bn2);
            this.DisBox.Controls.Add(this.bn1);
            this.DisBox.Controls.Add(this.bn5);
            this.DisBox.Controls.Add(this.bn4);
            this.DisBox.Controls.Add(this.bn8);
            this.DisBox.Controls.Add(this.bn7);
            this.DisBox.Controls.Add(this.bn6);
            this.DisBox.Controls.Add(this.bn9);
            this.DisBox.Controls.Add(this.txtInput);
            this.DisBox.Controls.Add(this.bnOK);
            this.DisBox.Location = new System.Drawing.Point(10, 78);
            this.DisBox.Name = "DisBox";
            this.DisBox.Size = new System.Drawing.Size(576, 341);
            this.DisBox.TabIndex = 40;
            this.DisBox.TabStop = false;
            this.DisBox.Text = "Fee Amount";
            // 
            // bn5pc
            // 
            this.bn5pc.BackColor = System.Drawing.Color.BurlyWood;
            this.bn5pc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn5pc.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn5pc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn5pc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn5pc.Location = new System.Drawing.Point(593, 249);
            this.bn5pc.Name = "bn5pc";
            this.bn5pc.Size = new System.Drawing.Size(211, 55);
            this.bn5pc.TabIndex = 39;
            this.bn5pc.Text = "5%";
            this.bn5pc.UseVisualStyleBackColor = false;
            this.bn5pc.Click += new System.EventHandler(this.bn5pc_Click);
            // 
            // bn10pc
            // 
            this.bn10pc.BackColor = System.Drawing.Color.BurlyWood;
            this.bn10pc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn10pc.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn10pc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn10pc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn10pc.Location = new System.Drawing.Point(592, 187);
            this.bn10pc.Name = "bn10pc";
            this.bn10pc.Size = new System.Drawing.Size(211, 55);
            this.bn10pc.TabIndex = 41;
            this.bn10pc.Text = "10%";
            this.bn10pc.UseVisualStyleBackColor = false;
            this.bn10pc.Click += new System.EventHandler(this.bn10pc_Click);
            // 
            // bn15pc
            // 
            this.bn15pc.BackColor = System.Drawing.Color.BurlyWood;
            this.bn15pc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn15pc.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn15pc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn15pc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn15pc.Location = new System.Drawing.Point(593, 126);
            this.bn15pc.Name = "bn15pc";
            this.bn15pc.Size = new System.Drawing.Size(211, 56);
            this.bn15pc.TabIndex = 42;
            this.bn15pc.Text = "15%";
            this.bn15pc.UseVisualStyleBackColor = false;
            this.bn15pc.Click += new System.EventHandler(this.bn15pc_Click);
            // 
            // bn20pc
            // 
            this.bn20pc.BackColor = System.Drawing.Color.BurlyWood;
            this.bn20pc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn20pc.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn20pc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn20pc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn20pc.Location = new System.Drawing.Point(593, 66);
            this.bn20pc.Name = "bn20pc";
            this.bn20pc.Size = new System.Drawing.Size(211, 55);
            this.bn20pc.TabIndex = 43;
            this.bn20pc.Text = "20%";
            this.bn20pc.UseVisualStyleBackColor = false;
            this.bn20pc.Click += new System.EventHandler(this.bn20pc_Click);
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.btn_Input);
            this.GroupBox1.Controls.Add(this.TB_DisNum);
            this.GroupBox1.Controls.Add(this.bnEnpty);
            this.GroupBox1.Controls.Add(this.bn30off);
            this.GroupBox1.Controls.Add(this.bn25off);
            this.GroupBox1.Controls.Add(this.bn20off);
            this.GroupBox1.Controls.Add(this.bn15off);
            this.GroupBox1.Controls.Add(this.bn10off);
            this.GroupBox1.Controls.Add(this.bn5off);
            this.GroupBox1.Controls.Add(this.bn2off);
            this.GroupBox1.Controls.Add(this.bn1off);
            this.GroupBox1.Location = new System.Drawing.Point(10, 433);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(794, 242);
            this.GroupBox1.TabIndex = 44;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Quick Input";
            // 
            // btn_Input
            // 
            this.btn_Input.BackColor = System.Drawing.Color.BurlyWood;
            this.btn_Input.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Input.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Input.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.btn_Input.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn_Input.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_Input.Location = new System.Drawing.Point(583, 137);
            this.btn_Input.Name = "btn_Input";
            this.btn_Input.Size = new System.Drawing.Size(203, 96);
            this.btn_Input.TabIndex = 55;
            this.btn_Input.Text = "&Input";
            this.btn_Input.UseVisualStyleBackColor = false;
            this.btn_Input.Click += new System.EventHandler(this.btn_Input_Click);
            // 
            // TB_DisNum
            // 
            this.TB_DisNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_DisNum.Location = new System.Drawing.Point(583, 26);
            this.TB_DisNum.Name = "TB_DisNum";
            this.TB_DisNum.Size = new System.Drawing.Size(203, 31);
            this.TB_DisNum.TabIndex = 54;
            this.TB_DisNum.Text = "0";
            this.TB_DisNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TB_DisNum.KeyPress += this.TB_DisNum_KeyPress;
            // 
            // bnEnpty
            // 
            this.bnEnpty.BackColor = System.Drawing.Color.BurlyWood;
            this.bnEnpty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnEnpty.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bnEnpty.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnEnpty.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnEnpty.Location = new System.Drawing.Point(374, 164);
            this.bnEnpty.Name = "bnEnpty";
            this.bnEnpty.Size = new System.Drawing.Size(183, 69);
            this.bnEnpty.TabIndex = 53;
            this.bnEnpty.Text = "C";
            this.bnEnpty.UseVisualStyleBackColor = false;
            this.bnEnpty.Click += new System.EventHandler(this.bnEnpty_Click);
            // 
            // bn30off
            // 
            this.bn30off.BackColor = System.Drawing.Color.BurlyWood;
            this.bn30off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn30off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn30off.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn30off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn30off.Location = new System.Drawing.Point(192, 164);
            this.bn30off.Name = "bn30off";
            this.bn30off.Size = new System.Drawing.Size(182, 69);
            this.bn30off.TabIndex = 52;
            this.bn30off.Text = "$30";
            this.bn30off.UseVisualStyleBackColor = false;
            this.bn30off.Click += new System.EventHandler(this.bn30off_Click);
            // 
            // bn25off
            // 
            this.bn25off.BackColor = System.Drawing.Color.BurlyWood;
            this.bn25off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn25off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn25off.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn25off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn25off.Location = new System.Drawing.Point(10, 164);
            this.bn25off.Name = "bn25off";
            this.bn25off.Size = new System.Drawing.Size(182, 69);
            this.bn25off.TabIndex = 51;
            this.bn25off.Text = "$25";
            this.bn25off.UseVisualStyleBackColor = false;
            this.bn25off.Click += new System.EventHandler(this.bn25off_Click);
            // 
            // bn20off
            // 
            this.bn20off.BackColor = System.Drawing.Color.BurlyWood;
            this.bn20off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn20off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn20off.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn20off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn20off.Location = new System.Drawing.Point(374, 95);
            this.bn20off.Name = "bn20off";
            this.bn20off.Size = new System.Drawing.Size(183, 69);
            this.bn20off.TabIndex = 50;
            this.bn20off.Text = "$20";
            this.bn20off.UseVisualStyleBackColor = false;
            this.bn20off.Click += new System.EventHandler(this.bn20off_Click);
            // 
            // bn15off
            // 
            this.bn15off.BackColor = System.Drawing.Color.BurlyWood;
            this.bn15off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn15off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn15off.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn15off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn15off.Location = new System.Drawing.Point(192, 95);
            this.bn15off.Name = "bn15off";
            this.bn15off.Size = new System.Drawing.Size(182, 69);
            this.bn15off.TabIndex = 49;
            this.bn15off.Text = "$15";
            this.bn15off.UseVisualStyleBackColor = false;
            this.bn15off.Click += new System.EventHandler(this.bn15off_Click);
            // 
            // bn10off
            // 
            this.bn10off.BackColor = System.Drawing.Color.BurlyWood;
            this.bn10off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn10off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn10off.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn10off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn10off.Location = new System.Drawing.Point(10, 95);
            this.bn10off.Name = "bn10off";
            this.bn10off.Size = new System.Drawing.Size(182, 69);
            this.bn10off.TabIndex = 48;
            this.bn10off.Text = "$10";
            this.bn10off.UseVisualStyleBackColor = false;
            this.bn10off.Click += new System.EventHandler(this.bn10off_Click);
            // 
            // bn5off
            // 
            this.bn5off.BackColor = System.Drawing.Color.BurlyWood;
            this.bn5off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn5off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn5off.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn5off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn5off.Location = new System.Drawing.Point(374, 26);
            this.bn5off.Name = "bn5off";
            this.bn5off.Size = new System.Drawing.Size(183, 69);
            this.bn5off.TabIndex = 47;
            this.bn5off.Text = "$5";
            this.bn5off.UseVisualStyleBackColor = false;
            this.bn5off.Click += new System.EventHandler(this.bn5off_Click);
            // 
            // bn2off
            // 
            this.bn2off.BackColor = System.Drawing.Color.BurlyWood;
            this.bn2off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn2off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn2off.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn2off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn2off.Location = new System.Drawing.Point(192, 26);
            this.bn2off.Name = "bn2off";
            this.bn2off.Size = new System.Drawing.Size(182, 69);
            this.bn2off.TabIndex = 46;
            this.bn2off.Text = "$2";
            this.bn2off.UseVisualStyleBackColor = false;
            this.bn2off.Click += new System.EventHandler(this.bn2off_Click);
            // 
            // bn1off
            // 
            this.bn1off.BackColor = System.Drawing.Color.BurlyWood;
            this.bn1off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn1off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn1off.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn1off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn1off.Location = new System.Drawing.Point(10, 26);
            this.bn1off.Name = "bn1off";
            this.bn1off.Size = new System.Drawing.Size(182, 69);
            this.bn1off.TabIndex = 45;
            this.bn1off.Text = "$1";
            this.bn1off.UseVisualStyleBackColor = false;
            this.bn1off.Click += new System.EventHandler(this.bn1off_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.BackColor = System.Drawing.Color.BurlyWood;
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnCancel.Location = new System.Drawing.Point(592, 371);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(211, 55);
            this.bnCancel.TabIndex = 45;
            this.bnCancel.Text = "&Cancel";
            this.bnCancel.UseVisualStyleBackColor = false;
            this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click);
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.rbPercent);
            this.GroupBox2.Controls.Add(this.rbAmount);
            this.GroupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GroupBox2.Location = new System.Drawing.Point(10, 0);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(576, 69);
            this.GroupBox2.TabIndex = 46;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "Service Fee Type";
            // 
            // rbPercent
            // 
            this.rbPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPercent.Location = new System.Drawing.Point(348, 27);
            this.rbPercent.Name = "rbPercent";
            this.rbPercent.Size = new System.Drawing.Size(175, 34);
            this.rbPercent.TabIndex = 1;
            this.rbPercent.Text = "By Percentage";
            this.rbPercent.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbAmount
            // 
            this.rbAmount.Checked = true;
            this.rbAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbAmount.Location = new System.Drawing.Point(73, 27);
            this.rbAmount.Name = "rbAmount";
            this.rbAmount.Size = new System.Drawing.Size(148, 34);
            this.rbAmount.TabIndex = 0;
            this.rbAmount.TabStop = true;
            this.rbAmount.Text = "By Amount";
            this.rbAmount.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // bn30pc
            // 
            this.bn30pc.BackColor = System.Drawing.Color.BurlyWood;
            this.bn30pc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn30pc.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn30pc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn30pc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn30pc.Location = new System.Drawing.Point(593, 5);
            this.bn30pc.Name = "bn30pc";
            this.bn30pc.Size = new System.Drawing.Size(211, 55);
            this.bn30pc.TabIndex = 47;
            this.bn30pc.Text = "30%";
            this.bn30pc.UseVisualStyleBackColor = false;
            this.bn30pc.Click += new System.EventHandler(this.bn30pc_Click);
            // 
            // bn3pc
            // 
            this.bn3pc.BackColor = System.Drawing.Color.BurlyWood;
            this.bn3pc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn3pc.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn3pc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn3pc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn3pc.Location = new System.Drawing.Point(593, 310);
            this.bn3pc.Name = "bn3pc";
            this.bn3pc.Size = new System.Drawing.Size(211, 55);
            this.bn3pc.TabIndex = 48;
            this.bn3pc.Text = "3%";
            this.bn3pc.UseVisualStyleBackColor = false;
            this.bn3pc.Click += new System.EventHandler(this.bn3pc_Click);
            // 
            // frmAddFee
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.bnCancel;
            this.ClientSize = new System.Drawing.Size(812, 431);
            this.ControlBox = false;
            this.Controls.Add(this.bn3pc);
            this.Controls.Add(this.bn30pc);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.bnCancel);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.bn20pc);
            this.Controls.Add(this.bn15pc);
            this.Controls.Add(this.bn10pc);
            this.Controls.Add(this.DisBox);
            this.Controls.Add(this.bn5pc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmAddFee";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Service Fee";
            this.Load += new System.EventHandler(this.frmAddFee_Load);
            this.DisBox.ResumeLayout(false);
            this.DisBox.PerformLayout();
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.GroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		
		
		/// <summary>
		/// Read after the dialog closes. It is 0 if no fee was accepted.
		/// </summary>
		public double getamount
		{
			get {return disamount;}
		}

        /// <summary>
        /// Nonzero only for a second fee under union payment.
        /// </summary>
        public double getamount2
        {
            get { return disamount2; }
        }

        /// <summary>
        /// False means the user cancelled. True does not by itself mean that a fee was stored.
        /// </summary>
        public bool exitstatus
        {
            get { return status; }
        }


		/// <summary>
		/// Each digit handler passes an int, which selects the cent-shifting overload of addinput,
		/// not the string one.
		/// </summary>
		private void Button8_Click(object sender, System.EventArgs e)
		{
			addinput(7);
		}

		private void Button9_Click(object sender, System.EventArgs e)
		{
			addinput(8);
		}

		private void Button10_Click(object sender, System.EventArgs e)
		{
			addinput(9);
		}
		

		private void Button11_Click(object sender, System.EventArgs e)
		{
			addinput(4);
		}

		private void Button12_Click(object sender, System.EventArgs e)
		{
			addinput(5);
		}

		private void Button20_Click(object sender, System.EventArgs e)
		{
            addinput(6);
		}

		private void Button14_Click(object sender, System.EventArgs e)
		{
			addinput(1);	
		}

		private void Button15_Click(object sender, System.EventArgs e)
		{
            addinput(2);	
		}

		private void Button16_Click(object sender, System.EventArgs e)
		{
			addinput(3);	
		}

		/// <summary>
		/// Appends text as it is, without formatting. Its only caller is the decimal-point handler.
		/// </summary>
		private void addinput(string num)
		{		
			txtInput.Text = txtInput.Text + Convert.ToString(num);
		}

		/// <summary>
		/// Cash-register style entry: each digit shifts the value left one place and enters as the
		/// new last cent, so pressing 1, 2, 5 shows 0.01, 0.12, then 1.25. The 0.00001 nudge keeps
		/// values such as 0.29 from rounding down after floating-point multiplication.
		/// </summary>
		private void addinput(int num)
		{
			
			double amount;
			if (upflag == false)
			{
				upflag = true;
				amount = 0.01 * num;
				txtInput.Text = GlobalFunctions.StringFormat(Math.Round(amount + 0.00001,2),"0.00");
			}
			else
			{
				try
				{
					amount = Convert.ToDouble(txtInput.Text);
				}
				catch (Exception)
				{
					// Unparsable text, such as the empty field left after an invalid entry, counts
					// as 0, so the next digit starts fresh, for example 5 becomes 0.05.
					amount = 0;
				}
				amount = amount * 10 + 0.01 * num;
                txtInput.Text = GlobalFunctions.StringFormat(Math.Round(amount + 0.00001,2),"0.00");
			}
		}

		private void Button17_Click(object sender, System.EventArgs e)
		{
            addinput(0);
		}

		private void Button18_Click(object sender, System.EventArgs e)
		{
			char ch1 = '.';
			int i;
			// LastIndexOf returns -1 when there is no dot and 0 when the dot comes first. A dot is
			// appended only in those cases, so "1.25" (dot at 1) is left alone.
			i = txtInput.Text.LastIndexOf(ch1);
			if (i <= 0)
			{
				addinput(".");
			}
		}

		private void bnC_Click(object sender, System.EventArgs e)
		{
			// upflag stays true, but shifting 0.00 still gives 0.0d for the next digit, so entry
			// restarts normally.
			txtInput.Text = "0.00";
		}

		/// <summary>
		/// Undoes the last digit by dropping the final character and shifting right one place, so
		/// "1.25" becomes "1.2", divided by 10 gives 0.12. A single remaining character resets the
		/// field to "0.00".
		/// </summary>
		private void bnback_Click(object sender, System.EventArgs e)
		{
			double amount;

			// An empty field, for example after an invalid OK cleared it, is left as it is.
			if (txtInput.Text.Length == 0)
				return;
			if (txtInput.Text.Length == 1)
			{
				txtInput.Text = "0.00";
				return;
			}
			txtInput.Text = txtInput.Text.Substring(0,txtInput.Text.Length - 1);
			amount = Convert.ToDouble(txtInput.Text);
			amount /= 10;
			txtInput.Text = GlobalFunctions.StringFormat(Math.Round(amount + 0.0001,2),"0.00");
		}

		private void bnOK_Click(object sender, System.EventArgs e)
		{
			if(CNN.UnionPayment)  //加上 -----联合支付
			{
				try
				{
					// An empty entry returns without closing and without a message.
					if (txtInput.Text == string.Empty) return;
					if (rbAmount.Checked)
					{
						// The same entry goes through quickinput twice. With a nonzero amount and
						// disamount unset, the first call fills disamount and the second fills
						// disamount2, so both fees get the typed value.
						quickinput(Convert.ToDouble(txtInput.Text));
						quickinput(Convert.ToDouble(txtInput.Text));//-----联合支付
					}
					if (rbPercent.Checked)
					{
						// Percent mode turns the entry into money against the total, rounded to
						// two places: a total of 80 at 15 gives 12.00.
						quickinput(Convert.ToDouble(GlobalFunctions.StringFormat(totalamount * Convert.ToDouble(txtInput.Text)/ 100, "0.00")));
						// Keeps the percentage as entered, not the computed fee.
						inputAmount = Convert.ToDouble(txtInput.Text);
					}
				}
				catch (Exception)
				{
					// Any conversion failure from either mode lands here. Clearing the field makes
					// the next keypad digit start from 0.
					MessageBox.Show("Not a valid Input");
					txtInput.Clear();
				}
			}
			else
			{
				try
				{
					if (txtInput.Text == string.Empty) return;
					// Without union payment a single call overwrites disamount.
					if (rbAmount.Checked)
						quickinput(Convert.ToDouble(txtInput.Text));
					if (rbPercent.Checked)
					{
						quickinput(Convert.ToDouble(GlobalFunctions.StringFormat(totalamount * Convert.ToDouble(txtInput.Text)/ 100, "0.00")));
						inputAmount = Convert.ToDouble(txtInput.Text);
					}

				}
				catch (Exception)
				{
					MessageBox.Show("Not a valid Input");
					txtInput.Clear();
				}
			}
		}

		/// <summary>
		/// Runs before the form is shown. The title shows the total and the entry starts at "0.00".
		/// </summary>
		private void frmAddFee_Load(object sender, System.EventArgs e)
		{
			this.Text = @"Total Amount is: " + CNN.rdm(totalamount);
			txtInput.Text = "0.00";
			
		}

		private void bnCancel_Click(object sender, System.EventArgs e)
		{
            // Fee fields keep whatever they held, which is 0 unless an earlier entry was stored.
            status = false;
			this.Close();
		}

		private void bn5pc_Click(object sender, System.EventArgs e)
		{
			// Checking the radio button fires rb_CheckedChanged, which resets the entry to "0.00",
			// so the percentage must be written after it.
			rbPercent.Checked = true;
			 txtInput.Text = bn5pc.Text.Replace("%","");
		}

		private void bn10pc_Click(object sender, System.EventArgs e)
		{
			rbPercent.Checked = true;
			 txtInput.Text = bn10pc.Text.Replace("%","");
		}

		private void bn15pc_Click(object sender, System.EventArgs e)
		{
			rbPercent.Checked = true;
			txtInput.Text = bn15pc.Text.Replace("%","");
		}

		private void bn20pc_Click(object sender, System.EventArgs e)
		{
			rbPercent.Checked = true;
			txtInput.Text = bn20pc.Text.Replace("%","");
		}

		/// <summary>
		/// Single exit point for every way of entering a fee. A fee equal to the total is allowed;
		/// a larger one shows a message and leaves the dialog open with nothing recorded.
		/// </summary>
		private void quickinput(double amount)
		{

			if (amount > totalamount)
			{
				MessageBox.Show("Service Fee value cannot exceed total amount");
				return;
			}

            // Without union payment, getamount2 keeps its earlier value.
            if (CNN.UnionPayment)  //加上 -----联合支付
            {
                // A zero fee counts as unset, so after a zero first fee the next one still goes
                // into disamount.
                if (disamount == 0)
                {
                    disamount = amount;//-----联合支付
                }
                else
                {
                    disamount2 = amount;
                }
            }
            else
            {
                disamount = amount;
            }
            
            // Marks a completed entry; exitstatus turns false only through Cancel.
            status = true;
			this.Close();
		}

		/// <summary>
		/// Drops the first character, the "$" of the quick button text, so "$25" yields 25.
		/// </summary>
		private double subStrToDouble(string priceStr)
		{
			return Convert.ToDouble(priceStr.Substring(1, priceStr.Length - 1));
		}

		/// <summary>
		/// The dollar buttons apply their amount as money even when percent mode is selected;
		/// isPercentage is not changed.
		/// </summary>
		private void bn1off_Click(object sender, System.EventArgs e)
		{
			quickinput(subStrToDouble(bn1off.Text));
		}

		private void bn2off_Click(object sender, System.EventArgs e)
		{
			quickinput(subStrToDouble(bn2off.Text));
		}

		private void bn5off_Click(object sender, System.EventArgs e)
		{
			quickinput(subStrToDouble(bn5off.Text));
		}

		private void bn10off_Click(object sender, System.EventArgs e)
		{
			quickinput(subStrToDouble(bn10off.Text));
		}

		private void bn15off_Click(object sender, System.EventArgs e)
		{
			quickinput(subStrToDouble(bn15off.Text));
		}

		private void bn20off_Click(object sender, System.EventArgs e)
		{
			quickinput(subStrToDouble(bn20off.Text));
		}

		private void bn25off_Click(object sender, System.EventArgs e)
		{
			quickinput(subStrToDouble(bn25off.Text));
		}

		private void bn30off_Click(object sender, System.EventArgs e)
		{
			quickinput(subStrToDouble(bn30off.Text));
		}

		/// <summary>
		/// Runs for both radio buttons on every switch, once for the one losing its check and once
		/// for the one gaining it. Each switch clears the entry, so a value typed in one mode never
		/// carries over to the other.
		/// </summary>
		private void rb_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbAmount.Checked)
			{
			    DisBox.Text = @"Service Fee Amount";
				isPercentage = false;
            }

			if (rbPercent.Checked)
			{
				DisBox.Text = @"Service Fee Percent";
				isPercentage = true;
			}

			txtInput.Text = "0.00";

		}

		private void txtInput_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Character 8 is backspace.
			if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)8)
			{
				// Stop the character from being entered into the control since it is non-numerical.
				e.Handled = true;
			}
		}

		/// <summary>
		/// Allowing only digits and backspace limits this box to whole amounts.
		/// </summary>
		private void TB_DisNum_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)8)
			{
				// Stop the character from being entered into the control since it is non-numerical.
				e.Handled = true;
			}
		}

		private void bnEnpty_Click(object sender, System.EventArgs e)
		{
			// Resets only the quick-input box; txtInput and the stored fees are untouched.
			TB_DisNum.Text = "0";
		}

		/// <summary>
		/// Takes a whole amount from the digit-only box and applies it as a fixed fee, whichever
		/// mode is selected.
		/// </summary>
		private void btn_Input_Click(object sender, System.EventArgs e)
		{
			// Text "0" passes this check and gives a fee of 0, which quickinput accepts before
			// closing the dialog.
			if (TB_DisNum.Text == string.Empty) return;
			quickinput(System.Convert.ToDouble(TB_DisNum.Text.ToString()));
		}

		private void bn30pc_Click(object sender, System.EventArgs e)
		{
			// Setting the radio button before writing the text matters, because the check change
			// resets txtInput to "0.00".
			rbPercent.Checked = true;
			txtInput.Text = bn30pc.Text.Replace("%","");
		}

		private void bn3pc_Click(object sender, System.EventArgs e)
		{
			rbPercent.Checked = true;
			txtInput.Text = bn3pc.Text.Replace("%","");
		}
		
	}
}
