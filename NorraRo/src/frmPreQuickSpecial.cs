/*
 * Offers the preset texts from the "PreQuickSpecialText" config value as buttons and returns the
 * picked text in SpTxt, with status telling the caller whether to apply it. Load translates the
 * fixed buttons and closes at once when the config is empty. Otherwise ShowButt splits the value
 * on '|' and lays out one button per piece. A preset button returns its text, Clear returns an
 * empty text with status true, and Close returns status false.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Common;


namespace NorraRo
{
    public class frmPreQuickSpecial : System.Windows.Forms.Form
    {
        #region members
        private System.Windows.Forms.Panel palQuickSpecial;
        private System.Windows.Forms.Button btClose;
        internal System.Windows.Forms.Button btClear;
        public int OrderType = -1;
        public bool status = false;
        /// <summary>
        /// Chosen text; empty either by default or after Clear, so callers must check status to
        /// tell Clear from Close.
        /// </summary>
        public string SpTxt = "";
        public string ShowTitle = "Quick Special";
        private Font BtFont = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region override
        public frmPreQuickSpecial()
        {
            InitializeComponent();
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                return createParams;
            }
        }
        #endregion
        #region Events

        private void frmPreQuickSpecial_Load(object sender, EventArgs e)
        {
            btClose.Text = CNN.funcLang("Close");
            btClear.Text = CNN.funcLang("Clear");
            // With no configured texts the form closes during Load without showing, leaving status
            // false.
            if (CNN.config("PreQuickSpecialText").Length == 0)
            {
                this.Close();
            }
            else
            {
                this.Text = CNN.funcLang(ShowTitle);
                ShowButt();
            }
        }

        private void ShowButt()
        {
            // Empty pieces are dropped, so "A||B|" gives two buttons, and a value made only of
            // separators closes the form.
            string[] items = CNN.config("PreQuickSpecialText").Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (items.Length == 0)
            {
                this.Close();
                return;
            }





            const int BUT_WIDTH = 130;
            const int BUT_HEIGHT = 80;

            palQuickSpecial.Controls.Clear();
            int left, top;
            int buttonCount = items.Length;




            for (int i = 0; i < buttonCount; i++)
            {


                string name = items[i];


                Button bt = new Button();
                bt.BackColor = Color.BurlyWood;
                left = 7 + ((i) % 3 * (BUT_WIDTH + 10));
                top = 15 + (Convert.ToInt32(Math.Floor(i / (double)3)) * (BUT_HEIGHT + 10));
                // The button name is just its index; the selection is read back from the button's
                // Text, not its name.
                Globals.SetMyButton(bt, i.ToString(), name, left, top, BUT_WIDTH, BUT_HEIGHT, i, FlatStyle.Standard, BtFont);
                palQuickSpecial.Controls.Add(bt);
                bt.Click += new EventHandler(this.Mybuton_click);
            }
        }
        private void Mybuton_click(System.Object sender, System.EventArgs e)
        {
            // The shared handler for all preset buttons returns the clicked button's Text as the
            // special text.
            SpTxt = ((Button)sender).Text;
            status = true;
            Close();
        }
        private void btClose_Click(object sender, EventArgs e)
        {
            status = false;
            this.Close();
        }
        /// <summary>
        /// Clear counts as a choice (status true) so the caller can replace an existing text with
        /// an empty one.
        /// </summary>
        private void btClear_Click(object sender, EventArgs e)
        {
            SpTxt = "";
            status = true;
            Close();
        }
        #endregion
        #region Desinger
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
            this.palQuickSpecial = new System.Windows.Forms.Panel();
            this.btClose = new System.Windows.Forms.Button();
            this.btClear = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // palQuickSpecial
            // 
            this.palQuickSpecial.AutoSize = true;
            this.palQuickSpecial.Location = new System.Drawing.Point(33, 12);
            this.palQuickSpecial.Name = "palQuickSpecial";
            this.palQuickSpecial.Size = new System.Drawing.Size(426, 269);
            this.palQuickSpecial.TabIndex = 177;
            // 
            // btClose
            // 
            this.btClose.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.btClose.Location = new System.Drawing.Point(319, 306);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(140, 80);
            this.btClose.TabIndex = 178;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = false;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // btClear
            // 
            this.btClear.BackColor = System.Drawing.Color.Orange;
            this.btClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.btClear.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btClear.Location = new System.Drawing.Point(33, 310);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(140, 76);
            this.btClear.TabIndex = 179;
            this.btClear.Text = "Clear";
            this.btClear.UseVisualStyleBackColor = false;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // frmPreQuickSpecial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 398);
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.palQuickSpecial);
            this.Name = "frmPreQuickSpecial";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Order Type Filter";
            this.Load += new System.EventHandler(this.frmPreQuickSpecial_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion





    }// end frmPreQuickSpecial

}
