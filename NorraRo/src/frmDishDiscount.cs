/*
 * A modal dialog that collects a per-dish discount or add-up value and hands the result back
 * through its public fields. The caller sets value, totalAmount, isFreeDish, AddUp and similar
 * fields before showing it, and Load copies them into the controls and applies config to the
 * percent buttons. The radio buttons and the Add Up toggle keep ByAmount, ByPercen and AddUp
 * current. Each closing path sets status, value or isFreeDish for the caller to read afterwards.
 * The percent buttons and UnFree go through the OK handler, so they share its range checks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
    public partial class frmDishDiscount : Form
    {
        /// <summary>
        /// Entered number as text. Load reads it to prefill the box, and it is overwritten by OK
        /// (trimmed, "0" when blank or unparsable) or by No Discount.
        /// </summary>
        public string value = "";
        public string showTitle = "Dish Discount";
        public Boolean IsShowDot = true;
        /// <summary>
        /// True when the dialog closed through OK, a percent button, Free Dish or No Discount.
        /// Cancel leaves it false.
        /// </summary>
        public Boolean status = false;

        /// <summary>
        /// ByAmount and ByPercen together pick the mode: (true,false) is amount, (false,true) is
        /// percent and (false,false) is new amount. The handlers here never set both true.
        /// </summary>
        public Boolean ByAmount = true;
        public Boolean ByPercen = false;
        public Boolean AddUp = false;

        /// <summary>
        /// Dish amount shown in the title and used as the bound in the OK checks.
        /// </summary>
        public Double totalAmount = 0;
        public Boolean isFreeDish = false;
        public frmDishDiscount()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When CNN.EnableDoubleBuffer is set, adds the 0x02000000 bit to the window's extended
        /// style before the handle is created.
        /// </summary>
        protected override CreateParams CreateParams { get { CreateParams cp = base.CreateParams; if (CNN.EnableDoubleBuffer) cp.ExStyle |= 0x02000000; return cp; } }

        /// <summary>
        /// The public fields must be set before the form is shown, because this copies value,
        /// IsShowDot, showTitle, totalAmount, AddUp and isFreeDish into the controls.
        /// </summary>
        private void frmDishDiscount_Load(object sender, EventArgs e)
        {
            numKey1.InputControl = txtValue;
            txtValue.Text = value;
            numKey1.IsShowDot = IsShowDot;
            lbTitle.Text = CNN.funcLang(showTitle)+","+CNN.funcLang("Dish Amount")+ ":" + totalAmount.ToString();

            btDeliFeeHide.Text = CNN.funcLang("Cancel");
            btDeliFeeOk.Text = CNN.funcLang("OK");
            rbAmount.Text = CNN.funcLang("By Amount");
            rbPercent.Text = CNN.funcLang("By Percent");
            btNoDisc.Text = CNN.funcLang("No Discount");
            ChAddUp.Text = CNN.funcLang("Add Up");
            btFreeDish.Text = CNN.funcLang("Set Free");
            btUnFreeDish.Text = CNN.funcLang("UnFree");

            rbAmount.Text = CNN.funcLang("By Amount");
            rbPercent.Text = CNN.funcLang("By Percentage");

            rdNewAmount.Text = CNN.funcLang("New Amout");

            TipBox.Text = (AddUp? CNN.funcLang("Dish Add Up Type"): CNN.funcLang("Dish Discount Type"));
            // A dish that is already free can only be unfreed: Free and OK stay disabled until
            // UnFree re-enables them.
            if (!isFreeDish)
            {
                btFreeDish.Enabled = true;
                btUnFreeDish.Enabled = false;
                btDeliFeeOk.Enabled = true;
            }
            else
            {
                btFreeDish.Enabled = false;
                btUnFreeDish.Enabled = true;
                btDeliFeeOk.Enabled = false;
            }
            setDiscPercentButton();
            // With OnlyDiscountPercentButton set, typed input is hidden, and No Discount is shown
            // where OK was.
            if (CNN.boolConfig("OnlyDiscountPercentButton"))
            {
                txtValue.Visible = false;
                numKey1.Enabled = false;
                TipBox.Enabled = false;
                btDeliFeeOk.Visible = false;
                btNoDisc.Visible = true;
            }
            ChAddUp.BackColor = ChAddUp.Checked ? Color.White : Color.LightGray;
        }

        /// <summary>
        /// DiscountPercentButtonTxt relabels the buttons in array order, so "25,12" gives bn30pc
        /// "25% OFF" and bn20pc "12% OFF" and leaves the rest unchanged. DiscountPercentButton then
        /// hides every button whose number is not in its list.
        /// </summary>
        private void setDiscPercentButton()
        {
            string[] ButtonArr = "bn30pc,bn20pc,bn15pc,bn10pc,bn5pc".Split(',');
            if (CNN.config("DiscountPercentButtonTxt") != "")
            {
                string[] ButtonTxt = CNN.config("DiscountPercentButtonTxt").Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < ButtonArr.Length; i++)
                {
                    if (i < ButtonTxt.Length)
                    {
                        Button but1 = (Button)getControl(ButtonArr[i])[0];
                        but1.Text = ButtonTxt[i] + "% OFF";
                    }
                }
            }
            if (CNN.config("DiscountPercentButton") != "")
            {
                string[] ButtonTxt = CNN.config("DiscountPercentButton").Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < ButtonArr.Length; i++)
                {
                    Button but1 = (Button)getControl(ButtonArr[i])[0];
                    but1.Visible = false;
                    for (int j = 0; j < ButtonTxt.Length; j++)
                    {
                        // Matching compares exact text, so "10" matches "10% OFF" but "10.0" does
                        // not.
                        if (but1.Text.Replace("% OFF", "") == ButtonTxt[j]) but1.Visible = true;
                    }
                    
                }
            }
        }
        private Control[] getControl(string controlname)
        {
            Control[] con = this.Controls.Find(controlname, true);
            return con;
        }
        private void btDeliFeeOk_Click(object sender, EventArgs e)
        {
            value = txtValue.Text.Trim();
            // Empty or unreadable input counts as 0, so OK with a blank box passes both checks and returns "0".
            value = (value.Length == 0 ? "0" : value);
            double parsedValue;
            if (!Double.TryParse(value, out parsedValue)) value = "0";
            // Amount and new-amount modes refuse a value above totalAmount unless AddUp is on. For
            // example, totalAmount 12 with input 15 shows the message and keeps the dialog open.
            // Percent mode skips this check.
            if ((ByAmount || (!ByAmount && !ByPercen)) && totalAmount < Convert.ToDouble(value) && !AddUp)
            {
                frmShowMess frm = new frmShowMess(CNN.funcLang("Input Value Must less then:") + totalAmount, 5);
                frm.ShowDialog(); frm.Dispose();
            }
            else
                if (!ByAmount && !ByPercen && totalAmount > Convert.ToDouble(value) && AddUp)
                {
                    // Reached only in new-amount mode with AddUp on. A new amount below
                    // totalAmount is refused, for example 8 against 12.
                    frmShowMess frm = new frmShowMess(CNN.funcLang("Input Value Must More then:") + totalAmount, 5);
                    frm.ShowDialog(); frm.Dispose();
                }
                else
                {
                    // Percent mode always ends here. value keeps the trimmed text as entered, not
                    // the parsed number.
                    status = true;
                    this.Close();
                }
        }

        private void btDeliFeeHide_Click(object sender, EventArgs e)
        {
            status = false;
            this.Close();
        }

        /// <summary>
        /// Each percent button switches to percent mode, puts the number without its "% OFF" or "%
        /// ADD" suffix into the box, and submits through the OK handler. Because percent mode
        /// passes both bound checks, the click always closes the dialog with status true.
        /// </summary>
        private void bn30pc_Click(object sender, EventArgs e)
        {
            rbPercent.Checked = true;
            txtValue.Text = bn30pc.Text.Replace("% OFF", "").Replace("% ADD", "");
            ByAmount = false;
            ByPercen = true;
            btDeliFeeOk_Click(sender, e);
        }

        private void bn20pc_Click(object sender, EventArgs e)
        {
            rbPercent.Checked = true;
            txtValue.Text = bn20pc.Text.Replace("% OFF", "").Replace("% ADD", "");
            ByAmount = false;
            ByPercen = true;
            btDeliFeeOk_Click(sender, e);
        }

        private void bn15pc_Click(object sender, EventArgs e)
        {
            rbPercent.Checked = true;
            txtValue.Text = bn15pc.Text.Replace("% OFF", "").Replace("% ADD", "");
            ByAmount = false;
            ByPercen = true;
            btDeliFeeOk_Click(sender, e);
        }

        private void bn10pc_Click(object sender, EventArgs e)
        {
            rbPercent.Checked = true;
            txtValue.Text = bn10pc.Text.Replace("% OFF", "").Replace("% ADD", "");
            ByAmount = false;
            ByPercen = true;
            btDeliFeeOk_Click(sender, e);
        }

        private void bn5pc_Click(object sender, EventArgs e)
        {
            rbPercent.Checked = true;
            txtValue.Text = bn5pc.Text.Replace("% OFF", "").Replace("% ADD", "");
            ByAmount = false;
            ByPercen = true;
            btDeliFeeOk_Click(sender, e);
        }

        private void rbAmount_CheckedChanged(object sender, EventArgs e)
        {
            ByAmount = true;
            ByPercen = false;
        }

        private void rbPercent_CheckedChanged(object sender, EventArgs e)
        {
            ByAmount = false;
            ByPercen = true;
        }

        private void rdNewAmount_CheckedChanged(object sender, EventArgs e)
        {
            ByAmount = false;
            ByPercen = false;
        }

        private void btFreeDish_Click(object sender, EventArgs e)
        {
            isFreeDish = true;
            status = true;
            this.Close();
        }

        /// <summary>
        /// Clears the free flag and restores the buttons, then submits the current box through OK.
        /// The dialog closes only if that value passes the checks; otherwise it stays open with the
        /// dish now unfree.
        /// </summary>
        private void btUnFreeDish_Click(object sender, EventArgs e)
        {
            isFreeDish = false;
            btFreeDish.Enabled = true;
            btUnFreeDish.Enabled = false;
            btDeliFeeOk.Enabled = true;
            btDeliFeeOk_Click(sender,e);
        }

        /// <summary>
        /// Closes as accepted with value "0" without reading the text box.
        /// </summary>
        private void btNoDisc_Click(object sender, EventArgs e)
        {
            status = true;
            value = "0";
            this.Close();
        }

        /// <summary>
        /// Toggling swaps every percent button's suffix between "% OFF" and "% ADD" and retitles
        /// the dialog. The click handlers strip both suffixes, so the number sent to OK is the same
        /// either way.
        /// </summary>
        private void ChAddUp_CheckedChanged(object sender, EventArgs e)
        {
            ChAddUp.BackColor = ChAddUp.Checked ? Color.White : Color.LightGray;
            AddUp = ChAddUp.Checked;
            showTitle = AddUp ? "Dish Add Up" : "Dish Discount";
            lbTitle.Text = CNN.funcLang(showTitle) + "," + CNN.funcLang("Dish Amount") + ":" + totalAmount.ToString();
            TipBox.Text = (AddUp ? CNN.funcLang("Dish Add Up Type") : CNN.funcLang("Dish Discount Type"));
            bn5pc.Text = AddUp ? bn5pc.Text.Replace("% OFF", "% ADD") : bn5pc.Text.Replace("% ADD", "% OFF");
            bn10pc.Text = AddUp ? bn10pc.Text.Replace("% OFF", "% ADD") : bn10pc.Text.Replace("% ADD", "% OFF");
            bn15pc.Text = AddUp ? bn15pc.Text.Replace("% OFF", "% ADD") : bn15pc.Text.Replace("% ADD", "% OFF");
            bn20pc.Text = AddUp ? bn20pc.Text.Replace("% OFF", "% ADD") : bn20pc.Text.Replace("% ADD", "% OFF");
            bn30pc.Text = AddUp ? bn30pc.Text.Replace("% OFF", "% ADD") : bn30pc.Text.Replace("% ADD", "% OFF");
        }
    }
}
