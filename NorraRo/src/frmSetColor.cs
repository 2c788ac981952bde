/*
 * A modal picker that lets the user choose a dish colour and leaves the choice in selectColor for
 * the caller to read after the form closes. On load it translates the captions, then paints each
 * of btColor2 to btColor9 from the matching CNN.DishColorArr entry. Each colour button stores
 * either a marker or a CNN.DishColor value and closes the form. Every button's DialogResult is
 * Cancel, so ShowDialog cannot tell a pick from a plain close; only selectColor can.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
    public class frmSetColor : Form
    {
        /// <summary>
        /// Holds an empty string until a colour button sets it; Close leaves the current value
        /// unchanged, and Clear resets it to empty.
        /// </summary>
        public string selectColor = "";
        private System.ComponentModel.IContainer components = null;

        public frmSetColor()
        {
            InitializeComponent();
           
        }
 
        private void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            selectColor = "";
            this.Close();
        }

        /// <summary>
        /// Controls.Find searches nested containers too. It returns an empty array when no control
        /// has that name, so indexing [0] on the result then throws.
        /// </summary>
        private Control[] getControl(string controlname)
        {
            Control[] controls = this.Controls.Find(controlname, true);
            return controls;
        }

       
        /// <summary>
        /// Colours loaded from settings replace the Tomato default that the designer gives every
        /// colour button.
        /// </summary>
        private void frmSetColor_Load(object sender, EventArgs e)
        {
            SetLang();
            btColor1.BackColor = Color.Tomato;
            // Entry k paints button k+2 because btColor1 is kept for the fixed hot-dish colour.
            // For example, entry "0,128,0" at k=0 turns btColor2 green. More than eight entries
            // would ask for btColor10, which does not exist.
            for (int k = 0; k < CNN.DishColorArr.Length; k++)
            {
                string[] str = CNN.DishColorArr[k].Split(",".ToCharArray());
                // Entries without exactly three parts are skipped, so their buttons keep the
                // Tomato default. Convert.ToInt32 still throws on non-numeric parts, and FromArgb
                // throws on values outside 0–255.
                if (str.Length == 3)
                {
                    Control btObject = getControl("btColor" + (k + 2).ToString())[0];
                    ((Button)btObject).BackColor = Color.FromArgb(Convert.ToInt32(str[0]), Convert.ToInt32(str[1]), Convert.ToInt32(str[2]));
                }
            }
        }

        private void SetLang()
        {
            // Any failure is swallowed, and the labels keep their designer text.
            try
            {                               
                lbSelectColor.Text = CNN.funcLang("Select Color:");
                btClear.Text = CNN.funcLang("Clear Color");                
                btClose.Text = CNN.funcLang("Close");
                label1.Text = CNN.funcLang("for Hot Dish");
            }
            catch
            {               
            }
        }

        /// <summary>
        /// Returns the ":h" marker instead of a DishColor entry.
        /// </summary>
        private void btColor1_Click(object sender, EventArgs e)
        {
            selectColor = ":h";
            this.Close();
        }

        /// <summary>
        /// btColorN returns CNN.DishColor[N-2], the same offset used when painting the button on
        /// load.
        /// </summary>
        private void btColor2_Click(object sender, EventArgs e)
        {
            selectColor = CNN.DishColor[0];
            this.Close();
        }

        private void btColor3_Click(object sender, EventArgs e)
        {
            selectColor = CNN.DishColor[1];
            this.Close();
        }

        private void btColor4_Click(object sender, EventArgs e)
        {
            selectColor = CNN.DishColor[2];
            this.Close();
        }

        private void btColor5_Click(object sender, EventArgs e)
        {
            selectColor = CNN.DishColor[3];
            this.Close();
        }

        private void btColor6_Click(object sender, EventArgs e)
        {
            selectColor = CNN.DishColor[4];
            this.Close();
        }

        private void btColor7_Click(object sender, EventArgs e)
        {
            selectColor = CNN.DishColor[5];
            this.Close();
        }

        private void btColor8_Click(object sender, EventArgs e)
        {
            selectColor = CNN.DishColor[6];
            this.Close();
        }

        private void btColor9_Click(object sender, EventArgs e)
        {
            selectColor = CNN.DishColor[7];
            this.Close();
        }

        private void btSetColor_Click(object sender, EventArgs e)
        {
            frmSaveColor frmc = new frmSaveColor();
            frmc.ShowDialog();
            frmc.Dispose();
        }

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
		private void InitializeComponent()
		{
            this.lbSelectColor = new System.Windows.Forms.Label();
            this.btColor1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btColor2 = new System.Windows.Forms.Button();
            this.btColor3 = new System.Windows.Forms.Button();
            this.btColor4 = new System.Windows.Forms.Button();
            this.btColor5 = new System.Windows.Forms.Button();
            this.btColor6 = new System.Windows.Forms.Button();
            this.btColor7 = new System.Windows.Forms.Button();
            this.btColor8 = new System.Windows.Forms.Button();
            this.btColor9 = new System.Windows.Forms.Button();
            this.btClear = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbSelectColor
            // 
            this.lbSelectColor.AutoSize = true;
            this.lbSelectColor.Location = new System.Drawing.Point(40, 39);
            this.lbSelectColor.Name = "lbSelectColor";
            this.lbSelectColor.Size = new System.Drawing.Size(112, 20);
            this.lbSelectColor.TabIndex = 7;
            this.lbSelectColor.Text = "Select Color:";
            // 
            // btColor1
            // 
            this.btColor1.BackColor = System.Drawing.Color.Tomato;
            this.btColor1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btColor1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btColor1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btColor1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btColor1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btColor1.Location = new System.Drawing.Point(128, 80);
            this.btColor1.Name = "btColor1";
            this.btColor1.Size = new System.Drawing.Size(118, 70);
            this.btColor1.TabIndex = 122;
            this.btColor1.Tag = "-1";
            this.btColor1.UseVisualStyleBackColor = false;
            this.btColor1.Click += new System.EventHandler(this.btColor1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(268, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 20);
            this.label1.TabIndex = 123;
            this.label1.Text = "for Hot Dish";
            // 
            // btColor2
            // 
            this.btColor2.BackColor = System.Drawing.Color.Tomato;
            this.btColor2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btColor2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btColor2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btColor2.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btColor2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btColor2.Location = new System.Drawing.Point(128, 164);
            this.btColor2.Name = "btColor2";
            this.btColor2.Size = new System.Drawing.Size(118, 70);
            this.btColor2.TabIndex = 124;
            this.btColor2.Tag = "-1";
            this.btColor2.UseVisualStyleBackColor = false;
            this.btColor2.Click += new System.EventHandler(this.btColor2_Click);
            // 
            // btColor3
            // 
            this.btColor3.BackColor = System.Drawing.Color.Tomato;
            this.btColor3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btColor3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btColor3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btColor3.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btColor3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btColor3.Location = new System.Drawing.Point(402, 164);
            this.btColor3.Name = "btColor3";
            this.btColor3.Size = new System.Drawing.Size(118, 70);
            this.btColor3.TabIndex = 125;
            this.btColor3.Tag = "-1";
            this.btColor3.UseVisualStyleBackColor = false;
            this.btColor3.Click += new System.EventHandler(this.btColor3_Click);
            // 
            // btColor4
            // 
            this.btColor4.BackColor = System.Drawing.Color.Tomato;
            this.btColor4.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btColor4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btColor4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btColor4.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btColor4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btColor4.Location = new System.Drawing.Point(128, 250);
            this.btColor4.Name = "btColor4";
            this.btColor4.Size = new System.Drawing.Size(118, 70);
            this.btColor4.TabIndex = 126;
            this.btColor4.Tag = "-1";
            this.btColor4.UseVisualStyleBackColor = false;
            this.btColor4.Click += new System.EventHandler(this.btColor4_Click);
            // 
            // btColor5
            // 
            this.btColor5.BackColor = System.Drawing.Color.Tomato;
            this.btColor5.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btColor5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btColor5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btColor5.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btColor5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btColor5.Location = new System.Drawing.Point(402, 250);
            this.btColor5.Name = "btColor5";
            this.btColor5.Size = new System.Drawing.Size(118, 70);
            this.btColor5.TabIndex = 127;
            this.btColor5.Tag = "-1";
            this.btColor5.UseVisualStyleBackColor = false;
            this.btColor5.Click += new System.EventHandler(this.btColor5_Click);
            // 
            // btColor6
            // 
            this.btColor6.BackColor = System.Drawing.Color.Tomato;
            this.btColor6.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btColor6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btColor6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btColor6.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btColor6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btColor6.Location = new System.Drawing.Point(128, 337);
            this.btColor6.Name = "btColor6";
            this.btColor6.Size = new System.Drawing.Size(118, 70);
            this.btColor6.TabIndex = 128;
            this.btColor6.Tag = "-1";
            this.btColor6.UseVisualStyleBackColor = false;
            this.btColor6.Click += new System.EventHandler(this.btColor6_Click);
            // 
            // btColor7
            // 
            this.btColor7.BackColor = System.Drawing.Color.Tomato;
            this.btColor7.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btColor7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btColor7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btColor7.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btColor7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btColor7.Location = new System.Drawing.Point(402, 337);
            this.btColor7.Name = "btColor7";
            this.btColor7.Size = new System.Drawing.Size(118, 70);
            this.btColor7.TabIndex = 129;
            this.btColor7.Tag = "-1";
            this.btColor7.UseVisualStyleBackColor = false;
            this.btColor7.Click += new System.EventHandler(this.btColor7_Click);
            // 
            // btColor8
            // 
            this.btColor8.BackColor = System.Drawing.Color.Tomato;
            this.btColor8.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btColor8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btColor8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btColor8.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btColor8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btColor8.Location = new System.Drawing.Point(128, 423);
            this.btColor8.Name = "btColor8";
            this.btColor8.Size = new System.Drawing.Size(118, 70);
            this.btColor8.TabIndex = 130;
            this.btColor8.Tag = "-1";
            this.btColor8.UseVisualStyleBackColor = false;
            this.btColor8.Click += new System.EventHandler(this.btColor8_Click);
            // 
            // btColor9
            // 
            this.btColor9.BackColor = System.Drawing.Color.Tomato;
            this.btColor9.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btColor9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btColor9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btColor9.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btColor9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btColor9.Location = new System.Drawing.Point(402, 423);
            this.btColor9.Name = "btColor9";
            this.btColor9.Size = new System.Drawing.Size(118, 70);
            this.btColor9.TabIndex = 131;
            this.btColor9.Tag = "-1";
            this.btColor9.UseVisualStyleBackColor = false;
            this.btColor9.Click += new System.EventHandler(this.btColor9_Click);
            // 
            // btClear
            // 
            this.btClear.BackColor = System.Drawing.Color.Transparent;
            this.btClear.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btClear.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btClear.Location = new System.Drawing.Point(128, 507);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(118, 70);
            this.btClear.TabIndex = 132;
            this.btClear.Tag = "-1";
            this.btClear.Text = "Clear Color";
            this.btClear.UseVisualStyleBackColor = false;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // btClose
            // 
            this.btClose.BackColor = System.Drawing.Color.BurlyWood;
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btClose.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btClose.Location = new System.Drawing.Point(402, 507);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(118, 70);
            this.btClose.TabIndex = 133;
            this.btClose.Tag = "-1";
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = false;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // frmSetColor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(668, 610);
            this.ControlBox = false;
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btClear);           
            this.Controls.Add(this.btColor9);
            this.Controls.Add(this.btColor8);
            this.Controls.Add(this.btColor7);
            this.Controls.Add(this.btColor6);
            this.Controls.Add(this.btColor5);
            this.Controls.Add(this.btColor4);
            this.Controls.Add(this.btColor3);
            this.Controls.Add(this.btColor2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btColor1);
            this.Controls.Add(this.lbSelectColor);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "frmSetColor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmSetColor_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

       

        private System.Windows.Forms.Label lbSelectColor;
        protected System.Windows.Forms.Button btColor1;
        private System.Windows.Forms.Label label1;
        protected System.Windows.Forms.Button btColor2;
        protected System.Windows.Forms.Button btColor3;
        protected System.Windows.Forms.Button btColor4;
        protected System.Windows.Forms.Button btColor5;
        protected System.Windows.Forms.Button btColor6;
        protected System.Windows.Forms.Button btColor7;
        protected System.Windows.Forms.Button btColor8;
        protected System.Windows.Forms.Button btColor9;
        protected System.Windows.Forms.Button btClear;
        protected System.Windows.Forms.Button btClose;
    }
}
