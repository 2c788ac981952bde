/*
 * Provides an on-screen numeric keypad that types into a chosen text box by queuing keystrokes
 * through SendKeys. Every button's click handler forwards to KeyButton_Click. KeyButton_Click
 * reads the clicked button's caption, sends either that text or a backspace, and then gives focus
 * back to InputControl. NumKey_Load applies the single-colour and no-dot options once, so those
 * public fields must be set before the control loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace NorraRo.PosControl
{
    public partial class NumKey : UserControl
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr PostMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Must be assigned before any key is clicked, because KeyButton_Click calls Focus on it
        /// for every key and also reads its Handle for the back key.
        /// </summary>
        public TextBoxBase InputControl;//对应的文本框
        public bool IsCapsLock = false;  //判断是否是大写锁开启
        /// <summary>
        /// Read only in NumKey_Load; when false, all twelve buttons take ButtonColor in place of
        /// their designer colours.
        /// </summary>
        public bool IsMultColor = true;//是否多彩样式，否则，默认橙色
        public Color ButtonColor = Color.Orange;//按钮背景颜色
        /// <summary>
        /// When false, NumKey_Load hides the dot key, relabels the back key "C" and widens the 0
        /// key.
        /// </summary>
        public bool IsShowDot=true;

        /// <summary>
        /// The window handle is not used; Keys.Back yields a backspace and any other key yields
        /// Enter.
        /// </summary>
        private void PerformKeyDown(IntPtr hWndControl, Keys key)
        {
            // Queued like the digits, so it lands in the text box that takes focus after the click
            // (user32's PostMessage is not there under Mono).
            SendKeys.Send(key == Keys.Back ? "{BS}" : "{ENTER}");
        }

        private void KeyButton_Click(object sender, EventArgs e)
        {
            var key = ((Button)sender).Text.ToString();
            // Both captions mean backspace, since the back key reads "C" once NumKey_Load has
            // hidden the dot key; every other caption is typed as-is, so "." types a period.
            if ((key == "<-") || (key == "C")) { PerformKeyDown(this.InputControl.Handle, Keys.Back); }
            else { SendKeys.Send(key); }
            this.InputControl.Focus();
        }

        /// <summary>
        /// Each handler below only forwards to KeyButton_Click, which tells keys apart by the
        /// sender's caption, so changing a button's Text changes what it types.
        /// </summary>
        private void bn7_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void bn8_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void bn9_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void bn4_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void bn5_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void bn6_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void bn1_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void bn2_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void bn3_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void bn0_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void bnDot_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void bnback_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        public NumKey()
        {
            InitializeComponent();
        }

        private void NumKey_Load(object sender, EventArgs e)
        {
            if (!this.IsMultColor)
            {
                this.keybn0.BackColor = this.ButtonColor;
                this.keybn1.BackColor = this.ButtonColor;
                this.keybn2.BackColor = this.ButtonColor;
                this.keybn3.BackColor = this.ButtonColor;
                this.keybn4.BackColor = this.ButtonColor;
                this.keybn5.BackColor = this.ButtonColor;
                this.keybn6.BackColor = this.ButtonColor;
                this.keybn7.BackColor = this.ButtonColor;
                this.keybn8.BackColor = this.ButtonColor;
                this.keybn9.BackColor = this.ButtonColor;
                this.bnDot.BackColor = this.ButtonColor;
                this.bnback.BackColor = this.ButtonColor;
            }
            if (!this.IsShowDot)
            {
                this.bnback.Text = "C";
                this.bnDot.Visible = false;
                // Widening 0 by the dot's 86 pixels gives 172, so the key runs from x=3 to 175 and
                // covers the slot the dot key left empty (x=88 to 174).
                this.keybn0.Width = this.keybn0.Width + this.bnDot.Width;
            }
        }
    }
}
