namespace NorraRo.PosControl
{
    partial class NumKeyCode
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.InputButton9 = new System.Windows.Forms.Button();
            this.InputButton8 = new System.Windows.Forms.Button();
            this.InputButton7 = new System.Windows.Forms.Button();
            this.InputButton1 = new System.Windows.Forms.Button();
            this.InputButton2 = new System.Windows.Forms.Button();
            this.InputButton3 = new System.Windows.Forms.Button();
            this.InputButton0 = new System.Windows.Forms.Button();
            this.InputButtonDot = new System.Windows.Forms.Button();
            this.InputButtonEnter = new System.Windows.Forms.Button();
            this.InputButton6 = new System.Windows.Forms.Button();
            this.InputButton5 = new System.Windows.Forms.Button();
            this.InputButton4 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.button4);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.InputButton9);
            this.panel1.Controls.Add(this.InputButton8);
            this.panel1.Controls.Add(this.InputButton7);
            this.panel1.Controls.Add(this.InputButton1);
            this.panel1.Controls.Add(this.InputButton2);
            this.panel1.Controls.Add(this.InputButton3);
            this.panel1.Controls.Add(this.InputButton0);
            this.panel1.Controls.Add(this.InputButtonDot);
            this.panel1.Controls.Add(this.InputButtonEnter);
            this.panel1.Controls.Add(this.InputButton6);
            this.panel1.Controls.Add(this.InputButton5);
            this.panel1.Controls.Add(this.InputButton4);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(166, 165);
            this.panel1.TabIndex = 1;
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.button2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button2.Location = new System.Drawing.Point(124, 84);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(40, 40);
            this.button2.TabIndex = 86;
            this.button2.Text = "C";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.button3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button3.Location = new System.Drawing.Point(124, 125);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(40, 40);
            this.button3.TabIndex = 87;
            this.button3.Text = "D";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.button4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button4.Location = new System.Drawing.Point(124, 43);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(40, 40);
            this.button4.TabIndex = 85;
            this.button4.Text = "B";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.button1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button1.Location = new System.Drawing.Point(124, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(40, 40);
            this.button1.TabIndex = 84;
            this.button1.Text = "A";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // InputButton9
            // 
            this.InputButton9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.InputButton9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.InputButton9.Location = new System.Drawing.Point(84, 2);
            this.InputButton9.Name = "InputButton9";
            this.InputButton9.Size = new System.Drawing.Size(40, 40);
            this.InputButton9.TabIndex = 74;
            this.InputButton9.Text = "9";
            this.InputButton9.Click += new System.EventHandler(this.InputButton9_Click);
            // 
            // InputButton8
            // 
            this.InputButton8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.InputButton8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.InputButton8.Location = new System.Drawing.Point(43, 2);
            this.InputButton8.Name = "InputButton8";
            this.InputButton8.Size = new System.Drawing.Size(40, 40);
            this.InputButton8.TabIndex = 73;
            this.InputButton8.Text = "8";
            this.InputButton8.Click += new System.EventHandler(this.InputButton8_Click);
            // 
            // InputButton7
            // 
            this.InputButton7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.InputButton7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.InputButton7.Location = new System.Drawing.Point(2, 2);
            this.InputButton7.Name = "InputButton7";
            this.InputButton7.Size = new System.Drawing.Size(40, 40);
            this.InputButton7.TabIndex = 72;
            this.InputButton7.Text = "7";
            this.InputButton7.Click += new System.EventHandler(this.InputButton7_Click);
            // 
            // InputButton1
            // 
            this.InputButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.InputButton1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.InputButton1.Location = new System.Drawing.Point(2, 84);
            this.InputButton1.Name = "InputButton1";
            this.InputButton1.Size = new System.Drawing.Size(40, 40);
            this.InputButton1.TabIndex = 78;
            this.InputButton1.Text = "1";
            this.InputButton1.Click += new System.EventHandler(this.InputButton1_Click);
            // 
            // InputButton2
            // 
            this.InputButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.InputButton2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.InputButton2.Location = new System.Drawing.Point(43, 84);
            this.InputButton2.Name = "InputButton2";
            this.InputButton2.Size = new System.Drawing.Size(40, 40);
            this.InputButton2.TabIndex = 79;
            this.InputButton2.Text = "2";
            this.InputButton2.Click += new System.EventHandler(this.InputButton2_Click);
            // 
            // InputButton3
            // 
            this.InputButton3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.InputButton3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.InputButton3.Location = new System.Drawing.Point(84, 84);
            this.InputButton3.Name = "InputButton3";
            this.InputButton3.Size = new System.Drawing.Size(40, 40);
            this.InputButton3.TabIndex = 80;
            this.InputButton3.Text = "3";
            this.InputButton3.Click += new System.EventHandler(this.InputButton3_Click);
            // 
            // InputButton0
            // 
            this.InputButton0.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.InputButton0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.InputButton0.Location = new System.Drawing.Point(2, 125);
            this.InputButton0.Name = "InputButton0";
            this.InputButton0.Size = new System.Drawing.Size(40, 40);
            this.InputButton0.TabIndex = 81;
            this.InputButton0.Text = "0";
            this.InputButton0.Click += new System.EventHandler(this.InputButton0_Click);
            // 
            // InputButtonDot
            // 
            this.InputButtonDot.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.InputButtonDot.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.InputButtonDot.Location = new System.Drawing.Point(43, 125);
            this.InputButtonDot.Name = "InputButtonDot";
            this.InputButtonDot.Size = new System.Drawing.Size(40, 40);
            this.InputButtonDot.TabIndex = 82;
            this.InputButtonDot.Text = "L";
            this.InputButtonDot.Click += new System.EventHandler(this.InputButtonDot_Click);
            // 
            // InputButtonEnter
            // 
            this.InputButtonEnter.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.InputButtonEnter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.InputButtonEnter.Location = new System.Drawing.Point(84, 125);
            this.InputButtonEnter.Name = "InputButtonEnter";
            this.InputButtonEnter.Size = new System.Drawing.Size(40, 40);
            this.InputButtonEnter.TabIndex = 83;
            this.InputButtonEnter.Text = "H";
            this.InputButtonEnter.Click += new System.EventHandler(this.InputButtonEnter_Click);
            // 
            // InputButton6
            // 
            this.InputButton6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.InputButton6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.InputButton6.Location = new System.Drawing.Point(84, 43);
            this.InputButton6.Name = "InputButton6";
            this.InputButton6.Size = new System.Drawing.Size(40, 40);
            this.InputButton6.TabIndex = 77;
            this.InputButton6.Text = "6";
            this.InputButton6.Click += new System.EventHandler(this.InputButton6_Click);
            // 
            // InputButton5
            // 
            this.InputButton5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.InputButton5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.InputButton5.Location = new System.Drawing.Point(43, 43);
            this.InputButton5.Name = "InputButton5";
            this.InputButton5.Size = new System.Drawing.Size(40, 40);
            this.InputButton5.TabIndex = 76;
            this.InputButton5.Text = "5";
            this.InputButton5.Click += new System.EventHandler(this.InputButton5_Click);
            // 
            // InputButton4
            // 
            this.InputButton4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.InputButton4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.InputButton4.Location = new System.Drawing.Point(2, 43);
            this.InputButton4.Name = "InputButton4";
            this.InputButton4.Size = new System.Drawing.Size(40, 40);
            this.InputButton4.TabIndex = 75;
            this.InputButton4.Text = "4";
            this.InputButton4.Click += new System.EventHandler(this.InputButton4_Click);
            // 
            // NumKeyCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "NumKeyCode";
            this.Size = new System.Drawing.Size(172, 171);
            this.Load += new System.EventHandler(this.NumKeyCode_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        internal System.Windows.Forms.Button button2;
        internal System.Windows.Forms.Button button3;
        internal System.Windows.Forms.Button button4;
        internal System.Windows.Forms.Button button1;
        internal System.Windows.Forms.Button InputButton9;
        internal System.Windows.Forms.Button InputButton8;
        internal System.Windows.Forms.Button InputButton7;
        internal System.Windows.Forms.Button InputButton1;
        internal System.Windows.Forms.Button InputButton2;
        internal System.Windows.Forms.Button InputButton3;
        internal System.Windows.Forms.Button InputButton0;
        internal System.Windows.Forms.Button InputButtonDot;
        internal System.Windows.Forms.Button InputButtonEnter;
        internal System.Windows.Forms.Button InputButton6;
        internal System.Windows.Forms.Button InputButton5;
        internal System.Windows.Forms.Button InputButton4;
    }
}
