/*
 * A dialog that edits the font size and the bold flag for two groups, the menu and the menu list,
 * held in CNN settings. On load it copies the current CNN values into two text boxes and two check
 * boxes, then translates the captions. The arrow buttons step each size and wrap back to 12 when
 * the size leaves 5 to 24. The bold buttons toggle the check boxes. Confirm writes both groups to
 * CNN, persists them with SaveConfig and closes; Close leaves CNN untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace NorraRo
{
	public class frmSetMenuFont : System.Windows.Forms.Form
	{



        private System.Windows.Forms.Label lbFontSize;
        private System.Windows.Forms.CheckBox chMenuShowDold;
        internal System.Windows.Forms.Button bnHMinus;
        internal System.Windows.Forms.Button bnHPlus;
        internal System.Windows.Forms.Button btClose;
        internal System.Windows.Forms.Button btOK;
        internal System.Windows.Forms.Button btFontBold;
        private TextBox txtMemuFontSize;
        private Label lbMenu;
        private Label lbMenuList;
        private TextBox txtMemuFontSize2;
        internal Button btFontBold2;
        internal Button bnHMinus2;
        internal Button bnHPlus2;
        private CheckBox chMenuShowDold2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmSetMenuFont()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
        /// <summary>
        /// Windows reads these styles only when the window handle is created, so changing
        /// CNN.EnableDoubleBuffer later does not affect a form that is already open.
        /// WS_EX_COMPOSITED paints the window and its children double-buffered, which reduces
        /// flicker.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (CNN.EnableDoubleBuffer)
                    cp.ExStyle |= 0x02000000; // Turn on WS_EX_COMPOSITED;
                return cp;
            }
        }

        /// <summary>
        /// Each group is checked and saved on its own. If the menu size is not an integer, nothing
        /// is saved and the dialog stays open. If only the menu-list size is invalid, the menu
        /// values are already written and saved, and the dialog still stays open.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The parsed value is thrown away; the call only serves as a test that throws on
                // non-numeric text.
                int.Parse(txtMemuFontSize.Text.Trim());
            }
            catch
            {
                return;
            }
            if (txtMemuFontSize.Text.Trim() == "")
                txtMemuFontSize.Text = "12";
            CNN.MenuFontShowSize = Convert.ToInt32(txtMemuFontSize.Text);
            CNN.MenuFontShowBold = chMenuShowDold.Checked;
            CNN.SaveConfig("MenuFontShowSize", CNN.MenuFontShowSize.ToString());
            // The bold flag is stored as "1" or "0".
            CNN.SaveConfig("MenuFontShowBold", CNN.MenuFontShowBold ? "1" : "0");
            try
            {
                int.Parse(txtMemuFontSize2.Text.Trim());
            }
            catch
            {
                return;
            }
            if (txtMemuFontSize2.Text.Trim() == "")
                txtMemuFontSize2.Text = "12";
            CNN.MenuListFontShowSize = Convert.ToInt32(txtMemuFontSize2.Text);
            CNN.MenuListFontShowBold = chMenuShowDold2.Checked;
            CNN.SaveConfig("MenuListFontShowSize", CNN.MenuListFontShowSize.ToString());
            CNN.SaveConfig("MenuListFontShowBold", CNN.MenuListFontShowBold ? "1" : "0");


            Close();
        }

        /// <summary>
        /// The controls show the stored values before the captions are localized, so each edit
        /// starts from what CNN currently holds.
        /// </summary>
        private void frmSetMenuFont_Load(object sender, EventArgs e)
        {
            txtMemuFontSize.Text = CNN.MenuFontShowSize.ToString();
            chMenuShowDold.Checked = CNN.MenuFontShowBold;
            txtMemuFontSize2.Text = CNN.MenuListFontShowSize.ToString();
            chMenuShowDold2.Checked = CNN.MenuListFontShowBold;
            ButtonLangue();
        }
        /// <summary>
        /// Any exception from funcLang is swallowed, and the remaining captions keep their designer
        /// text.
        /// </summary>
        private void ButtonLangue()
        {
            try
            {
                btOK.Text = CNN.funcLang("Confirm");
                btClose.Text = CNN.funcLang("Close");
                btFontBold.Text = CNN.funcLang("Bold");
                chMenuShowDold.Text = CNN.funcLang("Bold");
                lbFontSize.Text = CNN.funcLang("Font Size");
                lbMenu.Text = CNN.funcLang("Menu");
                lbMenuList.Text = CNN.funcLang("Menu List");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Parses the menu size, adds one and wraps to 12 above 24. For example, 24 becomes 25 and
        /// then 12, while 11 becomes 12. Non-numeric text makes int.Parse throw, and the box is
        /// left unchanged.
        /// </summary>
        private void bnHPlus_Click(object sender, EventArgs e)
        {
            int cur_range = 12;
            try
            {
                cur_range = int.Parse(txtMemuFontSize.Text);
                cur_range++;
                if (cur_range > 24)
                {
                    cur_range = 12;    
                }
                txtMemuFontSize.Text = Globals.StringFormat(cur_range, "00");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Mirrors the plus handler, wrapping to 12 below 5: 5 becomes 4 and then 12. A typed value
        /// such as 30 simply steps down to 29, because only the lower bound is checked.
        /// </summary>
        private void bnHMinus_Click(object sender, EventArgs e)
        {
            int cur_range = 12;
            try
            {
                cur_range = int.Parse(txtMemuFontSize.Text);
                cur_range--;
                if (cur_range < 5)
                {
                    cur_range = 12;
                }
                txtMemuFontSize.Text = Globals.StringFormat(cur_range, "00");
            }
            catch (Exception)
            {
            }
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// The button and the check box share one state; only the check box is read on Confirm.
        /// </summary>
        private void btFontBold_Click(object sender, EventArgs e)
        {
            chMenuShowDold.Checked = !chMenuShowDold.Checked;
        }

        private void btFontBold2_Click(object sender, EventArgs e)
        {
            chMenuShowDold2.Checked = !chMenuShowDold2.Checked;
        }

        /// <summary>
        /// Same stepping as bnHPlus_Click, applied to the menu-list size box.
        /// </summary>
        private void bnHPlus2_Click(object sender, EventArgs e)
        {
            int cur_range = 12;
            try
            {
                cur_range = int.Parse(txtMemuFontSize2.Text);
                cur_range++;
                if (cur_range > 24)
                {
                    cur_range = 12;
                }
                txtMemuFontSize2.Text = Globals.StringFormat(cur_range, "00");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same stepping as bnHMinus_Click, applied to the menu-list size box.
        /// </summary>
        private void bnHMinus2_Click(object sender, EventArgs e)
        {
            int cur_range = 12;
            try
            {
                cur_range = int.Parse(txtMemuFontSize2.Text);
                cur_range--;
                if (cur_range < 5)
                {
                    cur_range = 12;
                }
                txtMemuFontSize2.Text = Globals.StringFormat(cur_range, "00");
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from a finalizer.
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
            this.lbFontSize = new System.Windows.Forms.Label();
            this.chMenuShowDold = new System.Windows.Forms.CheckBox();
            this.bnHMinus = new System.Windows.Forms.Button();
            this.bnHPlus = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.btFontBold = new System.Windows.Forms.Button();
            this.txtMemuFontSize = new System.Windows.Forms.TextBox();
            this.lbMenu = new System.Windows.Forms.Label();
            this.lbMenuList = new System.Windows.Forms.Label();
            this.txtMemuFontSize2 = new System.Windows.Forms.TextBox();
            this.btFontBold2 = new System.Windows.Forms.Button();
            this.bnHMinus2 = new System.Windows.Forms.Button();
            this.bnHPlus2 = new System.Windows.Forms.Button();
            this.chMenuShowDold2 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lbFontSize
            // 
            this.lbFontSize.AutoSize = true;
            this.lbFontSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lbFontSize.Location = new System.Drawing.Point(96, 108);
            this.lbFontSize.Name = "lbFontSize";
            this.lbFontSize.Size = new System.Drawing.Size(91, 20);
            this.lbFontSize.TabIndex = 5;
            this.lbFontSize.Text = "Font Size:";
            // 
            // chMenuShowDold
            // 
            this.chMenuShowDold.AutoSize = true;
            this.chMenuShowDold.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.chMenuShowDold.Location = new System.Drawing.Point(105, 220);
            this.chMenuShowDold.Name = "chMenuShowDold";
            this.chMenuShowDold.Size = new System.Drawing.Size(82, 24);
            this.chMenuShowDold.TabIndex = 17;
            this.chMenuShowDold.Text = "is Bold";
            this.chMenuShowDold.UseVisualStyleBackColor = true;
            // 
            // bnHMinus
            // 
            this.bnHMinus.BackColor = System.Drawing.Color.OrangeRed;
            this.bnHMinus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.bnHMinus.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.bnHMinus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnHMinus.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.bnHMinus.Location = new System.Drawing.Point(246, 142);
            this.bnHMinus.Name = "bnHMinus";
            this.bnHMinus.Size = new System.Drawing.Size(50, 32);
            this.bnHMinus.TabIndex = 20;
            this.bnHMinus.Text = "▼";
            this.bnHMinus.UseVisualStyleBackColor = false;
            this.bnHMinus.Click += new System.EventHandler(this.bnHMinus_Click);
            // 
            // bnHPlus
            // 
            this.bnHPlus.BackColor = System.Drawing.Color.Lime;
            this.bnHPlus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnHPlus.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.bnHPlus.Location = new System.Drawing.Point(246, 64);
            this.bnHPlus.Name = "bnHPlus";
            this.bnHPlus.Size = new System.Drawing.Size(50, 32);
            this.bnHPlus.TabIndex = 19;
            this.bnHPlus.Text = "▲";
            this.bnHPlus.UseVisualStyleBackColor = false;
            this.bnHPlus.Click += new System.EventHandler(this.bnHPlus_Click);
            // 
            // btClose
            // 
            this.btClose.BackColor = System.Drawing.Color.BurlyWood;
            this.btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.btClose.Location = new System.Drawing.Point(462, 339);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(122, 51);
            this.btClose.TabIndex = 122;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = false;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // btOK
            // 
            this.btOK.BackColor = System.Drawing.Color.BurlyWood;
            this.btOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.btOK.Location = new System.Drawing.Point(212, 339);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(122, 51);
            this.btOK.TabIndex = 123;
            this.btOK.Text = "Confirm";
            this.btOK.UseVisualStyleBackColor = false;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btFontBold
            // 
            this.btFontBold.BackColor = System.Drawing.Color.BurlyWood;
            this.btFontBold.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btFontBold.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btFontBold.Location = new System.Drawing.Point(212, 206);
            this.btFontBold.Name = "btFontBold";
            this.btFontBold.Size = new System.Drawing.Size(122, 51);
            this.btFontBold.TabIndex = 124;
            this.btFontBold.Text = "Bold";
            this.btFontBold.UseVisualStyleBackColor = false;
            this.btFontBold.Click += new System.EventHandler(this.btFontBold_Click);
            // 
            // txtMemuFontSize
            // 
            this.txtMemuFontSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.txtMemuFontSize.Location = new System.Drawing.Point(246, 104);
            this.txtMemuFontSize.Name = "txtMemuFontSize";
            this.txtMemuFontSize.Size = new System.Drawing.Size(50, 32);
            this.txtMemuFontSize.TabIndex = 125;
            this.txtMemuFontSize.Text = "12";
            // 
            // lbMenu
            // 
            this.lbMenu.AutoSize = true;
            this.lbMenu.Location = new System.Drawing.Point(243, 22);
            this.lbMenu.Name = "lbMenu";
            this.lbMenu.Size = new System.Drawing.Size(53, 20);
            this.lbMenu.TabIndex = 126;
            this.lbMenu.Text = "Menu";
            // 
            // lbMenuList
            // 
            this.lbMenuList.AutoSize = true;
            this.lbMenuList.Location = new System.Drawing.Point(481, 22);
            this.lbMenuList.Name = "lbMenuList";
            this.lbMenuList.Size = new System.Drawing.Size(87, 20);
            this.lbMenuList.TabIndex = 127;
            this.lbMenuList.Text = "Menu List";
            // 
            // txtMemuFontSize2
            // 
            this.txtMemuFontSize2.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.txtMemuFontSize2.Location = new System.Drawing.Point(496, 104);
            this.txtMemuFontSize2.Name = "txtMemuFontSize2";
            this.txtMemuFontSize2.Size = new System.Drawing.Size(50, 32);
            this.txtMemuFontSize2.TabIndex = 131;
            this.txtMemuFontSize2.Text = "12";
            // 
            // btFontBold2
            // 
            this.btFontBold2.BackColor = System.Drawing.Color.BurlyWood;
            this.btFontBold2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btFontBold2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btFontBold2.Location = new System.Drawing.Point(520, 206);
            this.btFontBold2.Name = "btFontBold2";
            this.btFontBold2.Size = new System.Drawing.Size(122, 51);
            this.btFontBold2.TabIndex = 130;
            this.btFontBold2.Text = "Bold";
            this.btFontBold2.UseVisualStyleBackColor = false;
            this.btFontBold2.Click += new System.EventHandler(this.btFontBold2_Click);
            // 
            // bnHMinus2
            // 
            this.bnHMinus2.BackColor = System.Drawing.Color.OrangeRed;
            this.bnHMinus2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.bnHMinus2.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.bnHMinus2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnHMinus2.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.bnHMinus2.Location = new System.Drawing.Point(496, 142);
            this.bnHMinus2.Name = "bnHMinus2";
            this.bnHMinus2.Size = new System.Drawing.Size(50, 32);
            this.bnHMinus2.TabIndex = 129;
            this.bnHMinus2.Text = "▼";
            this.bnHMinus2.UseVisualStyleBackColor = false;
            this.bnHMinus2.Click += new System.EventHandler(this.bnHMinus2_Click);
            // 
            // bnHPlus2
            // 
            this.bnHPlus2.BackColor = System.Drawing.Color.Lime;
            this.bnHPlus2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnHPlus2.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.bnHPlus2.Location = new System.Drawing.Point(496, 64);
            this.bnHPlus2.Name = "bnHPlus2";
            this.bnHPlus2.Size = new System.Drawing.Size(50, 32);
            this.bnHPlus2.TabIndex = 128;
            this.bnHPlus2.Text = "▲";
            this.bnHPlus2.UseVisualStyleBackColor = false;
            this.bnHPlus2.Click += new System.EventHandler(this.bnHPlus2_Click);
            // 
            // chMenuShowDold2
            // 
            this.chMenuShowDold2.AutoSize = true;
            this.chMenuShowDold2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.chMenuShowDold2.Location = new System.Drawing.Point(418, 220);
            this.chMenuShowDold2.Name = "chMenuShowDold2";
            this.chMenuShowDold2.Size = new System.Drawing.Size(82, 24);
            this.chMenuShowDold2.TabIndex = 132;
            this.chMenuShowDold2.Text = "is Bold";
            this.chMenuShowDold2.UseVisualStyleBackColor = true;
            // 
            // frmSetMenuFont
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(673, 437);
            this.ControlBox = false;
            this.Controls.Add(this.chMenuShowDold2);
            this.Controls.Add(this.txtMemuFontSize2);
            this.Controls.Add(this.btFontBold2);
            this.Controls.Add(this.bnHMinus2);
            this.Controls.Add(this.bnHPlus2);
            this.Controls.Add(this.lbMenuList);
            this.Controls.Add(this.lbMenu);
            this.Controls.Add(this.txtMemuFontSize);
            this.Controls.Add(this.btFontBold);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.bnHMinus);
            this.Controls.Add(this.bnHPlus);
            this.Controls.Add(this.chMenuShowDold);
            this.Controls.Add(this.lbFontSize);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "frmSetMenuFont";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmSetMenuFont_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
