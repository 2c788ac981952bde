/*
 * A dialog that lets the user pick a dine-in guest count by tapping one of up to 20 numbered
 * buttons. The caller sets numperson before showing the form, then reads getvalue() after it
 * closes. On Load, ShowButt builds the buttons in a four-column grid. A numbered tap stores its
 * number and closes the form, Cancel stores 0, and closing any other way leaves the starting value
 * of 1.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;


namespace NorraRo
{
    public class frmEatInNum : System.Windows.Forms.Form
    {

        private Panel panel1;
        /// <summary>
        /// Returns a guest count from 1 to numperson, 0 after Cancel, or 1 if the form closed
        /// without either.
        /// </summary>
        public int getvalue()
        {
            return value;
        }
        /// <summary>
        /// ShowButt reads this on Load. Values above 20 are clamped and the field is overwritten,
        /// and 0 or less builds no buttons, leaving only Cancel.
        /// </summary>
        public int numperson = 1;
        private int value = 1;

        private System.ComponentModel.IContainer components = null;
        private Button bncancel;
        private Font BtFont = new Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);

        public frmEatInNum()
        {
            InitializeComponent();
          }
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds the WS_EX_COMPOSITED extended style when CNN.EnableDoubleBuffer is on, so
                // the window and its children paint double-buffered.
                if (CNN.EnableDoubleBuffer) cp.ExStyle |= 0x02000000;
                return cp;
            }
        }


        private void bncancel_Click(object sender, System.EventArgs e)
        {
            // 0 can't clash with a guest count, since counts start at 1.
            value = 0;
            this.Close();
        }



        private void frmEatInNum_Load(object sender, System.EventArgs e)
        {
            ShowButt();

        }

        private void ShowButt()
        {
            int buttWidth = 130;
            int buttHeight = 80;
            // Clearing first means that running this again rebuilds the grid instead of appending
            // to it.
            panel1.Controls.Clear();
            if (numperson > 20) numperson = 20;

            int left;
            int top;
            for (int i = 1; i <= numperson; i++)
            {
                Button mybuton = new Button();
                mybuton.BackColor = Color.BurlyWood;

                 // Index i-1 picks the column (mod 4) and, by integer division, the row. For
                 // example, i=6 gives column 1 and left=7+140=147, and row 1 and top=15+90=105.
                 left = 7 + ((i - 1) % 4 * (buttWidth + 10));
                 top = 15 + Convert.ToInt32(Math.Floor((double)((i - 1) / 4)) * (buttHeight + 10));


                // The number is passed as both the second and the third argument, and
                // Mybuton_click parses the button's Text back into the count.
                Globals.SetMyButton(mybuton, i.ToString(), i.ToString(), left, top, buttWidth, buttHeight, i, FlatStyle.Standard, BtFont);
                panel1.Controls.Add(mybuton);

                mybuton.Click += new System.EventHandler(Mybuton_click);
            }
        }


        private void Mybuton_click(System.Object sender, System.EventArgs e)
        {
            value = int.Parse(((Button)sender).Text);
            this.Close();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region "component designer generated code"


        private void InitializeComponent()
        {
			this.panel1 = new System.Windows.Forms.Panel();
			this.bncancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			//panel1
			//
			this.panel1.Location = new System.Drawing.Point(16, 12);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(577, 422);
			this.panel1.TabIndex = 0;
			//
			//bncancel
			//
			this.bncancel.BackColor = System.Drawing.Color.BurlyWood;
			this.bncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bncancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bncancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bncancel.Location = new System.Drawing.Point(425, 440);
			this.bncancel.Name = "bncancel";
			this.bncancel.Size = new System.Drawing.Size(127, 71);
			this.bncancel.TabIndex = 44;
			this.bncancel.Text = "&Cancel";
			this.bncancel.UseVisualStyleBackColor = false;
			this.bncancel.Click += new System.EventHandler(this.bncancel_Click);
			//
			//frmEatInNum
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(614, 523);
			this.Controls.Add(this.bncancel);
			this.Controls.Add(this.panel1);
			this.Name = "frmEatInNum";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Please Select Guest for Dine In:";
			this.Load += new System.EventHandler(this.frmEatInNum_Load);
			this.ResumeLayout(false);
		
		}


        #endregion
    }
}
