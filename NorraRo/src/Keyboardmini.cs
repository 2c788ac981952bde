/*
 * Turns taps on the on-screen keyboard into edits of whichever text box the host assigns to
 * InputControl. Every button's Click handler forwards to KeyButton_Click, which reads the button's
 * Tag. Single characters are spliced in at the caret, Clear and Backspace change the text
 * directly, CapsLock only flips a flag, and brace-style tags such as {ENTER} or +{TAB} go through
 * SendKeys. InputControl must be set before any key is pressed, since every branch except CapsLock
 * uses it. zoom enlarges the layout for wide screens and depends on the order in which
 * InitializeComponent adds buttons to Panel1.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Management;
namespace NorraRo
{
	public partial class Keyboardmini : UserControl
	{
		public Keyboardmini() : base()
		{
			InitializeComponent();
		}
		[DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Unicode)]
		public static extern IntPtr PostMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);
		/// <summary>
		/// Affects only the letters A to Z. While false, which is the start state, they are
		/// lowercased before insertion; digits and symbols are never changed.
		/// </summary>
		public bool IsCapsLock = false;
		/// <summary>
		/// Set to true by every key except CapsLock and never reset in this class.
		/// </summary>
		public bool isEdit = false;
		public void zoom()
		{
			// At or below this width nothing changes. Above it the control grows to 1280 by 400
			// and every button is resized and shifted.
			if (CNN.WinFormWidth > 1590)
			{
				this.Width = 1280;
				this.Height = 400;
				Panel1.Width = 1270;
				Panel1.Height = 390;
				// ax1 is the column (0 to 13), ax2 the row, and ay1 the index in Panel1.Controls.
				// That index follows the Controls.Add order, 14 buttons per row, so indices 42 to
				// 53 form the bottom row.
				int ax1 = 0;
				int ay1 = 0;
				int ax2 = 0;
				foreach (Control cc in Panel1.Controls)
				{
					// Indices 42, 43 and 44 are btMD, btMU and btSpace, the wide keys of the
					// bottom row; every other button becomes 86 wide.
					if (ay1 == 42 || ay1 == 43)
					{ cc.Width = 130; }
					else if (ay1 == 44)
					{ cc.Width = 176; }
					else
					{ cc.Width = 86; }
					cc.Height = 86;
					// Offsets are added to the designer positions, not assigned. For example bt9,
					// index 13 in column 13, moves 299 right; btA, index 14, starts row 1 and
					// moves 0 right and 35 down.
					cc.Left += ax1 * 23;
					ax1 += 1;
					ay1 += 1;
					// ay1 has already been incremented, so these tests match one index earlier.
					// btMU gets 9 more, btSpace 22 more, and btJing onward 45 more to clear the
					// widened keys, so btSpace moves 46 + 22 = 68 right and 105 down.
					if (ay1 == 44) cc.Left += 9;
					if (ay1 == 45) cc.Left += 22;
					if (ay1 > 45) cc.Left += 45;
					cc.Top += ax2 * 35;
					// After the 14th control of a row the column resets and the next row begins.
					if (ax1 > 13)
					{
						ax1 = 0;
						ax2 += 1;
					}
				}
			}
		}
		// the function that will push the key
		private void PerformKeyDown(IntPtr hWndControl, Keys key)
		{
			// 0x0100 is WM_KEYDOWN with the virtual key in wParam. Only the key-down is posted,
			// and PostMessage queues it without waiting for the control to handle it.
			Message m = Message.Create(hWndControl, 0x0100, (System.IntPtr)key, new IntPtr(0));
			Stubs.User32.PostMessage(m.HWnd, m.Msg, m.WParam, m.LParam);
		}
		private void KeyButton_Click(object sender, EventArgs e)
		{
			
			// The Tag set in InitializeComponent decides the action, not the button Text; the
			// arrow and Backspace buttons show only an image.
			String strButton = ((Button)sender).Tag.ToString();
			if (strButton == "Clear")
			{
				InputControl.Text = "";
				isEdit = true;
			}
			else if (strButton == "CapsLock")
			{
				// Only toggles the flag: isEdit is unchanged and focus is not handed back to
				// InputControl.
				IsCapsLock = !IsCapsLock;
			}
			else
			{
				isEdit = true;
				if (strButton.Length == 1)
				{
					if (!IsCapsLock)
						if (Convert.ToChar(strButton) >= 'A' && Convert.ToChar(strButton) <= 'Z')
						{
							strButton = strButton.ToLower();
						}
				}
				if (strButton == "{SPACE}")
				{
					// This tag is longer than one character, so it ends up in SendKeys.Send below
					// as this string.
					strButton = "( )";
				}
				// For a control named txtPhone, Backspace with the caret at position 10 drops the
				// last character and puts the caret at the end.
				if (strButton == "{BACKSPACE}" && InputControl.Name == "txtPhone" && InputControl.SelectionStart == 10 && InputControl.Text.Length > 0)
				{
					InputControl.Text = InputControl.Text.Substring(0, InputControl.Text.Length - 1);
					InputControl.Focus();
					InputControl.Select(InputControl.Text.Length, 0);
				}
				else if (strButton == "{BACKSPACE}" && InputControl.Name == "txtPhone" && InputControl.Text.Length == 10 && InputControl.SelectionStart > 0)
				{
					InputControl.Select(InputControl.SelectionStart, 0);
					PerformKeyDown(InputControl.Handle, Keys.Back);
				}
				else if (strButton == "{BACKSPACE}" && InputControl.Name == "txtPhone" && InputControl.Text.Length > 0)
				{
					PerformKeyDown(InputControl.Handle, Keys.Back);
				}
				else
				{
					string text;
					string text2;
					if (strButton.Length == 1)
					{
						// Also true when the text is empty, so the key replaces everything; when
						// all text is selected, the key overwrites it.
						if (InputControl.SelectedText == InputControl.Text)
						{
							InputControl.Text = strButton;
							InputControl.SelectionStart = InputControl.Text.Length;
						}
						else
						{
							if (!(InputControl.SelectionStart == InputControl.Text.Length))
							{
								// Puts the key in place of the selection: "abcd" with
								// SelectionStart 1 and SelectionLength 2, plus "X", gives "a" +
								// "X" + "d" = "aXd" with the caret at 2.
								text = InputControl.Text.Substring(0, InputControl.SelectionStart);
								text2 = InputControl.Text.Substring(InputControl.SelectionStart + InputControl.SelectionLength);
								InputControl.Text = text + strButton + text2;
								InputControl.Select(text.Length + 1, 0);
							}
							else
							{
								InputControl.Text += strButton;
								InputControl.SelectionStart = InputControl.Text.Length;
							}
						}
					}
					else if (strButton == "Clear")
					{
						InputControl.Text = "";
						InputControl.Focus();
					}
					else if (strButton == "{BACKSPACE}")
					{
						// Removes only the character before the caret and ignores SelectionLength:
						// "abcd" with the caret at 2 becomes "acd" with the caret at 1. With the
						// caret at 0 nothing happens.
						if (InputControl.Text.Length > 0 && InputControl.SelectionStart > 0)
						{
							if (!(InputControl.SelectionStart == InputControl.Text.Length))
							{
								text = InputControl.Text.Substring(0, InputControl.SelectionStart - 1);
								text2 = InputControl.Text.Substring(InputControl.SelectionStart);
								InputControl.Text = text + text2;
								InputControl.Select(text.Length, 0);
							}
							else
							{
								InputControl.Text = InputControl.Text.Substring(0, InputControl.Text.Length - 1);
								InputControl.Focus();
								InputControl.Select(InputControl.Text.Length, 0);
							}
						}
					}
					else
					{
						// Remaining tags use SendKeys syntax, such as {ENTER}, {HOME}, the arrows,
						// {TAB}, and +{TAB} for Shift+Tab, and go to whichever control has focus.
						SendKeys.Send(strButton);
					}

				}
				// Every key other than Clear and CapsLock ends here, giving focus back to
				// InputControl.
				InputControl.Focus();
			}
		}
		/// <summary>
		/// Each designer-wired handler below only forwards to KeyButton_Click. Which key was
		/// pressed is read from the sender's Tag, not from the handler.
		/// </summary>
		private void button1_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender,e);
		}
		private void button2_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button3_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button4_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button5_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button6_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button7_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button8_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button9_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button10_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender,e);
		}
		private void button11_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button12_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button13_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button14_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button28_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button27_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button26_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button25_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button24_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button23_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button22_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button21_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button20_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		/// <summary>
		/// btDel is wired here; its {BACKSPACE} tag goes through the txtPhone or general Backspace
		/// branches of KeyButton_Click.
		/// </summary>
		private void button19_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button17_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button16_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button15_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button56_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button55_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button54_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button53_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button52_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button51_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button50_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button49_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button48_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void Button37_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void Button38_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button45_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button44_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button43_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button42_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button41_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button39_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button36_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button35_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button34_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button33_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button32_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button31_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button30_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button29_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		private void button18_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
		/// <summary>
		/// btJing, the "#" key, is wired here and, like the rest, adds no behaviour of its own.
		/// </summary>
		private void button40_Click(System.Object sender, System.EventArgs e)
		{
			KeyButton_Click(sender, e);
		}
	}
}
