/*
 * A touch-screen numeric keypad control that types into whichever text box InputControl points to.
 * All twelve button Click handlers forward to KeyButton_Click, and it acts on the button's label.
 * "<-" posts a Backspace key-down to the box, "C" clears the box, and any other label is written
 * in as text. The Load handler applies the single-colour and no-dot options once. After every
 * press, focus goes back to the box.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NorraRo
{
	/// <summary>
	/// Summary description for NumKey.
	/// </summary>
	public class NumKey : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Used to queue a key message to the linked text box rather than deliver it synchronously.
		/// </summary>
		[DllImport( "user32.dll", CharSet=CharSet.Unicode )]
		public static extern IntPtr PostMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);
		
		private System.Windows.Forms.Panel panel1;
		internal System.Windows.Forms.Button bnback;
		internal System.Windows.Forms.Button bnDot;
		internal System.Windows.Forms.Button keybn0;
		internal System.Windows.Forms.Button keybn3;
		internal System.Windows.Forms.Button keybn2;
		internal System.Windows.Forms.Button keybn1;
		internal System.Windows.Forms.Button keybn5;
		internal System.Windows.Forms.Button keybn4;
		internal System.Windows.Forms.Button keybn8;
		internal System.Windows.Forms.Button keybn7;
		internal System.Windows.Forms.Button keybn6;
		internal System.Windows.Forms.Button keybn9;
		/// <summary>
		/// Must be assigned before any key is pressed, because every click dereferences it.
		/// </summary>
		public System.Windows.Forms.TextBoxBase InputControl;
		public bool IsCapsLock =false;
		/// <summary>
		/// When false, NumKey_Load paints all twelve buttons in ButtonColor. When true, each button
		/// keeps its own designer colour.
		/// </summary>
		public bool IsMultColor=true;
		public Color ButtonColor=Color.Orange;
		/// <summary>
		/// When false, the dot key is relabelled "C", so the keypad can no longer enter a decimal
		/// point.
		/// </summary>
		public bool IsShowDot=true;
		private System.ComponentModel.Container components = null;

		public NumKey()
		{
			InitializeComponent();	
		}

		
		/// <summary>
		/// These options are read only here, so changing them after the control loads has no
		/// effect.
		/// </summary>
		private void NumKey_Load(object sender, System.EventArgs e)
		{
			if(!IsMultColor)
			{
				this.keybn0.BackColor = ButtonColor;
				this.keybn1.BackColor = ButtonColor;
				this.keybn2.BackColor = ButtonColor;
				this.keybn3.BackColor = ButtonColor;
				this.keybn4.BackColor = ButtonColor;
				this.keybn5.BackColor = ButtonColor;
				this.keybn6.BackColor = ButtonColor;
				this.keybn7.BackColor = ButtonColor;
				this.keybn8.BackColor = ButtonColor;
				this.keybn9.BackColor = ButtonColor;
				this.bnDot.BackColor = ButtonColor;
				this.bnback.BackColor = ButtonColor;
			}
			if(!IsShowDot)
			{
				// With the label "C", this button clears the box, because KeyButton_Click
				// dispatches on button text.
				bnDot.Text = "C";
			}
		}

		/// <summary>
		/// 0x100 is WM_KEYDOWN. Because the message is posted, it is handled after the click
		/// handler returns, by which point Focus() has already run.
		/// </summary>
		private void PerformKeyDown(IntPtr hWndControl, Keys key) 
		{
			// wParam carries the virtual-key code, so Keys.Back becomes 8. lParam is 0, which
			// means a zero repeat count and scan code.
			Message m = Message.Create(hWndControl, 0x100, new IntPtr((int)key), new IntPtr(0));
			Stubs.User32.PostMessage(m.HWnd, m.Msg, m.WParam, m.LParam);
		}

		private void KeyButton_Click(object sender, System.EventArgs e)
		{
			// Button labels are the dispatch contract, so relabeling a key changes what it does.
			String strMess=((System.Windows.Forms.Button) sender).Text.ToString();
			if(strMess == "<-")
			{
				// Backspace goes through a key message rather than a change to Text. The box's own
				// Backspace handling then deletes the character before the caret, or the selected
				// text.
				PerformKeyDown(InputControl.Handle,Keys.Back);
			}
			else if( strMess=="C")
			{
				// Clearing sets Text directly, so nothing goes through the box's key handling.
				InputControl.Text = "";
			}
			else
			{
				// Fully selected text is replaced rather than appended to. For example, "12" all
				// selected followed by 5 gives "5". An empty box also matches here, since ""
				// equals "".
				if( InputControl.SelectedText == InputControl.Text)
				{
					InputControl.Text = strMess;
					InputControl.SelectionStart = InputControl.Text.Length;
				}
				else
				{
					// Text is always appended at the end, wherever the caret was.
					InputControl.Text = InputControl.Text + strMess;
					// The caret is moved to the end after the append. For example, "12" followed
					// by 5 gives "125" with SelectionStart 3.
					InputControl.SelectionStart = InputControl.Text.Length;
				}
			}
			// Clicking a button takes focus. Returning it here puts the caret back in the text
			// box.
			InputControl.Focus();
		}
		
		#region Windows Form Designer generated code

		/// <summary>
		/// Each per-button handler only forwards sender, so the clicked button's Text alone decides
		/// the action.
		/// </summary>
		private void bn7_Click(object sender, System.EventArgs e)
		{
			KeyButton_Click(sender,e);
		}

		private void bn8_Click(object sender, System.EventArgs e)
		{
			KeyButton_Click(sender,e);
		}

		private void bn9_Click(object sender, System.EventArgs e)
		{
			KeyButton_Click(sender,e);		
		}

		private void bn4_Click(object sender, System.EventArgs e)
		{
			KeyButton_Click(sender,e);		
		}

		private void bn5_Click(object sender, System.EventArgs e)
		{
			KeyButton_Click(sender,e);		
		}

		private void bn6_Click(object sender, System.EventArgs e)
		{
			KeyButton_Click(sender,e);		
		}

		private void bn1_Click(object sender, System.EventArgs e)
		{
			KeyButton_Click(sender,e);		
		}
		
		private void bn2_Click(object sender, System.EventArgs e)
		{
			KeyButton_Click(sender,e);		
		}
		
		private void bn3_Click(object sender, System.EventArgs e)
		{
			KeyButton_Click(sender,e);
		}

		private void bn0_Click(object sender, System.EventArgs e)
		{
			KeyButton_Click(sender,e);		
		}

		private void bnDot_Click(object sender, System.EventArgs e)
		{
			KeyButton_Click(sender,e);		
		}

		private void bnback_Click(object sender, System.EventArgs e)
		{
			KeyButton_Click(sender,e);
		}
		
		/// <summary>
		/// components stays null unless designer components are added to it, so the null check
		/// guards the dispose.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panel1 = new System.Windows.Forms.Panel();
            this.bnback = new System.Windows.Forms.Button();
            this.bnDot = new System.Windows.Forms.Button();
            this.keybn0 = new System.Windows.Forms.Button();
            this.keybn3 = new System.Windows.Forms.Button();
            this.keybn2 = new System.Windows.Forms.Button();
            this.keybn1 = new System.Windows.Forms.Button();
            this.keybn5 = new System.Windows.Forms.Button();
            this.keybn4 = new System.Windows.Forms.Button();
            this.keybn8 = new System.Windows.Forms.Button();
            this.keybn7 = new System.Windows.Forms.Button();
            this.keybn6 = new System.Windows.Forms.Button();
            this.keybn9 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bnback);
            this.panel1.Controls.Add(this.bnDot);
            this.panel1.Controls.Add(this.keybn0);
            this.panel1.Controls.Add(this.keybn3);
            this.panel1.Controls.Add(this.keybn2);
            this.panel1.Controls.Add(this.keybn1);
            this.panel1.Controls.Add(this.keybn5);
            this.panel1.Controls.Add(this.keybn4);
            this.panel1.Controls.Add(this.keybn8);
            this.panel1.Controls.Add(this.keybn7);
            this.panel1.Controls.Add(this.keybn6);
            this.panel1.Controls.Add(this.keybn9);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(265, 290);
            this.panel1.TabIndex = 1;
            // 
            // bnback
            // 
            this.bnback.BackColor = System.Drawing.Color.Plum;
            this.bnback.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bnback.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnback.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnback.Location = new System.Drawing.Point(174, 216);
            this.bnback.Name = "bnback";
            this.bnback.Size = new System.Drawing.Size(86, 70);
            this.bnback.TabIndex = 49;
            this.bnback.Text = "<-";
            this.bnback.UseVisualStyleBackColor = false;
            this.bnback.Click += new System.EventHandler(this.bnback_Click);
            // 
            // bnDot
            // 
            this.bnDot.BackColor = System.Drawing.Color.SkyBlue;
            this.bnDot.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bnDot.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnDot.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnDot.Location = new System.Drawing.Point(88, 216);
            this.bnDot.Name = "bnDot";
            this.bnDot.Size = new System.Drawing.Size(86, 70);
            this.bnDot.TabIndex = 48;
            this.bnDot.Text = ".";
            this.bnDot.UseVisualStyleBackColor = false;
            this.bnDot.Click += new System.EventHandler(this.bnDot_Click);
            // 
            // keybn0
            // 
            this.keybn0.BackColor = System.Drawing.Color.Chartreuse;
            this.keybn0.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.keybn0.ForeColor = System.Drawing.SystemColors.ControlText;
            this.keybn0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keybn0.Location = new System.Drawing.Point(3, 216);
            this.keybn0.Name = "keybn0";
            this.keybn0.Size = new System.Drawing.Size(86, 70);
            this.keybn0.TabIndex = 47;
            this.keybn0.Text = "0";
            this.keybn0.UseVisualStyleBackColor = false;
            this.keybn0.Click += new System.EventHandler(this.bn0_Click);
            // 
            // keybn3
            // 
            this.keybn3.BackColor = System.Drawing.Color.Olive;
            this.keybn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.keybn3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.keybn3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keybn3.Location = new System.Drawing.Point(174, 145);
            this.keybn3.Name = "keybn3";
            this.keybn3.Size = new System.Drawing.Size(86, 70);
            this.keybn3.TabIndex = 46;
            this.keybn3.Text = "3";
            this.keybn3.UseVisualStyleBackColor = false;
            this.keybn3.Click += new System.EventHandler(this.bn3_Click);
            // 
            // keybn2
            // 
            this.keybn2.BackColor = System.Drawing.Color.LightSalmon;
            this.keybn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.keybn2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.keybn2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keybn2.Location = new System.Drawing.Point(88, 145);
            this.keybn2.Name = "keybn2";
            this.keybn2.Size = new System.Drawing.Size(86, 70);
            this.keybn2.TabIndex = 45;
            this.keybn2.Text = "2";
            this.keybn2.UseVisualStyleBackColor = false;
            this.keybn2.Click += new System.EventHandler(this.bn2_Click);
            // 
            // keybn1
            // 
            this.keybn1.BackColor = System.Drawing.Color.Tomato;
            this.keybn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.keybn1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.keybn1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keybn1.Location = new System.Drawing.Point(3, 145);
            this.keybn1.Name = "keybn1";
            this.keybn1.Size = new System.Drawing.Size(86, 70);
            this.keybn1.TabIndex = 44;
            this.keybn1.Text = "1";
            this.keybn1.UseVisualStyleBackColor = false;
            this.keybn1.Click += new System.EventHandler(this.bn1_Click);
            // 
            // keybn5
            // 
            this.keybn5.BackColor = System.Drawing.Color.ForestGreen;
            this.keybn5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.keybn5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.keybn5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keybn5.Location = new System.Drawing.Point(88, 76);
            this.keybn5.Name = "keybn5";
            this.keybn5.Size = new System.Drawing.Size(86, 70);
            this.keybn5.TabIndex = 42;
            this.keybn5.Text = "5";
            this.keybn5.UseVisualStyleBackColor = false;
            this.keybn5.Click += new System.EventHandler(this.bn5_Click);
            // 
            // keybn4
            // 
            this.keybn4.BackColor = System.Drawing.Color.PaleGreen;
            this.keybn4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.keybn4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.keybn4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keybn4.Location = new System.Drawing.Point(3, 76);
            this.keybn4.Name = "keybn4";
            this.keybn4.Size = new System.Drawing.Size(86, 70);
            this.keybn4.TabIndex = 41;
            this.keybn4.Text = "4";
            this.keybn4.UseVisualStyleBackColor = false;
            this.keybn4.Click += new System.EventHandler(this.bn4_Click);
            // 
            // keybn8
            // 
            this.keybn8.BackColor = System.Drawing.Color.Orange;
            this.keybn8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.keybn8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.keybn8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keybn8.Location = new System.Drawing.Point(88, 5);
            this.keybn8.Name = "keybn8";
            this.keybn8.Size = new System.Drawing.Size(86, 70);
            this.keybn8.TabIndex = 39;
            this.keybn8.Text = "8";
            this.keybn8.UseVisualStyleBackColor = false;
            this.keybn8.Click += new System.EventHandler(this.bn8_Click);
            // 
            // keybn7
            // 
            this.keybn7.BackColor = System.Drawing.Color.MediumPurple;
            this.keybn7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.keybn7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.keybn7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keybn7.Location = new System.Drawing.Point(3, 5);
            this.keybn7.Name = "keybn7";
            this.keybn7.Size = new System.Drawing.Size(86, 70);
            this.keybn7.TabIndex = 38;
            this.keybn7.Text = "7";
            this.keybn7.UseVisualStyleBackColor = false;
            this.keybn7.Click += new System.EventHandler(this.bn7_Click);
            // 
            // keybn6
            // 
            this.keybn6.BackColor = System.Drawing.Color.DodgerBlue;
            this.keybn6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.keybn6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.keybn6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keybn6.Location = new System.Drawing.Point(174, 76);
            this.keybn6.Name = "keybn6";
            this.keybn6.Size = new System.Drawing.Size(86, 70);
            this.keybn6.TabIndex = 43;
            this.keybn6.Text = "6";
            this.keybn6.UseVisualStyleBackColor = false;
            this.keybn6.Click += new System.EventHandler(this.bn6_Click);
            // 
            // keybn9
            // 
            this.keybn9.BackColor = System.Drawing.Color.Cornsilk;
            this.keybn9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.keybn9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.keybn9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keybn9.Location = new System.Drawing.Point(174, 5);
            this.keybn9.Name = "keybn9";
            this.keybn9.Size = new System.Drawing.Size(86, 70);
            this.keybn9.TabIndex = 40;
            this.keybn9.Text = "9";
            this.keybn9.UseVisualStyleBackColor = false;
            this.keybn9.Click += new System.EventHandler(this.bn9_Click);
            // 
            // NumKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Name = "NumKey";
            this.Size = new System.Drawing.Size(265, 290);
            this.Load += new System.EventHandler(this.NumKey_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		#endregion
	}
}
