/*
 * A popup that lists the specials for one menu category as buttons and returns the chosen special
 * IDs in result. The constructor takes the category ID and how many specials to pick. Load loads a
 * check-mark image, sets the title and builds a four-column grid. When num is 1, a tap returns
 * that button's ID at once. Otherwise each tap toggles a check mark, and the form closes once
 * enough buttons are marked, joining their IDs. ControlBox is off, so the title bar has no close
 * button.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace NorraRo
{
    public class frmPopupSp : System.Windows.Forms.Form
    {
        public int MenuCatID = -1;
        private Panel palSpecial;
        /// <summary>
        /// Stays "" until a selection closes the form. In single mode it holds one ID with no
        /// separator, and in multi mode a "|"-prefixed list.
        /// </summary>
        public string result = "";
        /// <summary>
        /// Never added to any control collection; it only holds the check image that gets copied
        /// onto marked buttons.
        /// </summary>
        internal PictureBox pbYes = new PictureBox();
        /// <summary>
        /// The number of specials to pick; 1 switches on single-tap mode.
        /// </summary>
        private int num = 1;
        /// <summary>
        /// Counts the buttons currently marked, rising and falling as taps toggle them.
        /// </summary>
        private int ch = 0;
        
        private System.ComponentModel.IContainer components = null;
        private Font BtFont = new Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);

        
        public frmPopupSp(int ID,int n)
        {
            InitializeComponent();
            MenuCatID = ID;
            num = n;
        }

    
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                return cp;
            }
        }

        private void frmOrderFilter_Load(System.Object sender, System.EventArgs e)
        {
            // The executable's folder is found by cutting its path at the last backslash, and the
            // image comes from its style subfolder; Image.FromFile throws if that file is missing.
            int i = System.Windows.Forms.Application.ExecutablePath.LastIndexOf ("\\");
            string picPath = System.Windows.Forms.Application.ExecutablePath.Substring(0, i) + @"\style\";
            pbYes.Image = Image.FromFile(picPath + "pbYes.gif");

            // With num=3 the title reads "Choose 3 Special".
            this.Text="Choose "+num+" Special";
            ShowButt();
        }

        private void ShowButt()
        {
            // Builds the filter text by concatenation, such as "menucatid=5". The row order sets
            // the button order, and with it the order of IDs in result.
            DataRow[] _row = CNN.popupsptable.Select("menucatid=" + MenuCatID);

            
            int buttWidth = 130;

            int buttHeight = 80;

            palSpecial.Controls.Clear();

            int left;
            int top;

            int s_leng = _row.Length;

            for (int i = 0; i < s_leng; i++)
            {
                Button mybuton = new Button();
                mybuton.BackColor = Color.White;

                DataRow row = _row[i];
                // The row's ID goes to SetMyButton as the second argument, and the click handler
                // reads the button's Name as the returned ID.
                int specialId = Convert.ToInt32(row["ID"]);
                int specialMenuId = Convert.ToInt32(row["specialid"]);
                int specialMethodId = Convert.ToInt32(row["methodid"]);
                string s1="";
                // The name is filled in through the ref argument, in the language chosen by
                // CNN.enLang.
                CNN.getspecialname(specialMenuId, ref s1,CNN.enLang);

                string methodname = CNN.getSpecialMethod(specialMethodId);
                // The name is shortened only when the ShowShortWord setting is on and CNN.enLang
                // is set.
                if (CNN.boolConfig("ShowShortWord") && CNN.enLang) s1 = CNN.ShowShortStr(s1);
                // The label shows the method name above the special name; the OrderSpecial3thStyle
                // setting drops the method line.
                string s2 = methodname + Globals.CRLF + s1;
                if (CNN.boolConfig("OrderSpecial3thStyle"))
                    s2 = s1;

                 // Same grid as elsewhere, but with a zero-based i. For example, i=5 gives
                 // left=7+140=147 and top=15+90=105.
                 left = 7+ (i % 4 * (buttWidth + 10));
                 top = 15 + Convert.ToInt32(Math.Floor((double)(i / 4)) * (buttHeight + 10));


                Globals.SetMyButton(mybuton, specialId.ToString(), s2, left, top, buttWidth, buttHeight, i, FlatStyle.Standard, BtFont);
                palSpecial.Controls.Add(mybuton);
             

                mybuton.Click += new System.EventHandler(Mybuton_click);
            }
        }


        private void Mybuton_click(System.Object sender, System.EventArgs e)
        {
            // Single-tap mode returns the ID at once without marking anything.
            if (num == 1)
            {

                result = ((Button)sender).Name.Trim();
                this.Close();
            }
            else
            {
                Button button = (Button)sender;
                // Whether a button has an image is the selection flag, so tapping a marked button
                // unmarks it and lowers the count.
                if (button.Image != null)
                {
                    ch--;
                    button.Image = null;
                }
                else
                {
                    ch++;
                    button.ImageAlign = System.Drawing.ContentAlignment.TopRight;
                    button.Image = pbYes.Image;
                }
                // Closes as soon as the count reaches num, or every listed special when fewer exist.
                // result starts with "|" (e.g. "|12|15"), in panel order rather than tap order.
                if (ch == num || ch == palSpecial.Controls.Count)
                {
                    foreach (Control c in this.palSpecial.Controls)
                    {
                        Button b = (Button)c;
                        if (b.Image != null)
                            result = result + "|" + c.Name.Trim();
                    }
                    this.Close();
                }
            }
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
			this.palSpecial = new System.Windows.Forms.Panel();
		    this.SuspendLayout();
		    //
		    //palSpecial
		    //
		    this.palSpecial.AutoSize = true;
		    this.palSpecial.Location = new System.Drawing.Point(33, 12);
		    this.palSpecial.Name = "palSpecial";
		    this.palSpecial.Size = new System.Drawing.Size(580, 432);
		    this.palSpecial.TabIndex = 177;
		    //
		    //frmPopupSp
		    //
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.ClientSize = new System.Drawing.Size(642, 469);
		    this.ControlBox = false;
		    this.Controls.Add(this.palSpecial);
		    this.Name = "frmPopupSp";
		    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		    this.Text = "Choose Special";
		    this.Load += new System.EventHandler(this.frmOrderFilter_Load);
		    this.ResumeLayout(false);
		    this.PerformLayout();
		
		}


        #endregion

    }
}
