/*
 * Provides an on-screen keypad of digits and the letters A, B, C, D, L and H that types into
 * InputControl by queuing keystrokes through SendKeys. Each button's click handler forwards to
 * KeyButton_Click, which sends the button's caption and then returns focus to InputControl. It has
 * no colour or layout options, and its Load handler does nothing.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace NorraRo.PosControl
{
    public partial class NumKeyCode : UserControl
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr PostMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Must be set before any button is clicked, since KeyButton_Click calls Focus on it after
        /// every key.
        /// </summary>
        public TextBoxBase InputControl;

        /// <summary>
        /// hWndControl is ignored; Keys.Back sends a backspace and every other key, including
        /// Keys.Enter, sends Enter.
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
            // Only a caption of exactly "Enter" is routed through PerformKeyDown; the captions set
            // in InitializeComponent are single characters, so each is typed literally. Here "C"
            // types the letter rather than backspacing as it does on NumKey.
            if (key == "Enter") { PerformKeyDown(this.InputControl.Handle, Keys.Enter); }
            else { SendKeys.Send(key); }
            this.InputControl.Focus();
        }

        /// <summary>
        /// Each handler below only forwards to KeyButton_Click, which tells keys apart by the
        /// sender's caption, so changing a button's Text changes what it types.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void button4_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void InputButtonEnter_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void InputButtonDot_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void InputButton0_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void InputButton1_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void InputButton2_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void InputButton3_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void InputButton4_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void InputButton5_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void InputButton6_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void InputButton7_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void InputButton8_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void InputButton9_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        public NumKeyCode()
        {
            InitializeComponent();
        }

        private void NumKeyCode_Load(object sender, EventArgs e)
        {

        }
    }
}
