/*
 * Extension-method forms of three Globals helpers; each passes its receiver and arguments
 * unchanged to the static Globals method of the same name.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// The Globals helpers in the form some callers write them: bt.SetMyButton(...),
    /// rb.SetMyRadioButton(...), amount.StringFormat("0.00").
    /// </summary>
    public static class GlobalsExtensions
    {
        /// <summary>
        /// The receiver becomes the first argument, so amount.StringFormat("0.00") equals
        /// Globals.StringFormat(amount, "0.00").
        /// </summary>
        public static string StringFormat(this double value, string format)
        {
            return Globals.StringFormat(value, format);
        }

        public static void SetMyButton(this Button mybutton, string Name, string Text, int x, int y, int width, int height, int TabIndex, FlatStyle style, Font font)
        {
            Globals.SetMyButton(mybutton, Name, Text, x, y, width, height, TabIndex, style, font);
        }

        /// <summary>
        /// The int i is passed through as it is; its meaning is left to Globals.SetMyRadioButton.
        /// </summary>
        public static void SetMyRadioButton(this RadioButton mybutton, string Name, string Text, int x, int y, int width, int height, int i, FlatStyle style, Font font)
        {
            Globals.SetMyRadioButton(mybutton, Name, Text, x, y, width, height, i, style, font);
        }
    }
}
