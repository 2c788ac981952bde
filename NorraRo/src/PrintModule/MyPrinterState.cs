using System.Drawing;

namespace PrintModule
{
    /// <summary>
    /// Screen rendering of the printer text sizes 0-3 (normal, double height, double width, both)
    /// and styles (1 bold, 2 underline).
    /// </summary>
    public class MyPrinterState
    {
        public MyPrinterState(int iSize)
        {
        }

        /// <summary>
        /// Double-height sizes (1 and 3) take two lines.
        /// </summary>
        public static int getLineMult(int iSize)
        {
            return (iSize == 1 || iSize == 3) ? 2 : 1;
        }

        public Font getFont(Font baseFont, int iStyle)
        {
            FontStyle fs = FontStyle.Regular;
            if ((iStyle & BasicPrinter.STYLE_BOLD) != 0) fs |= FontStyle.Bold;
            if ((iStyle & BasicPrinter.STYLE_UNDERLINE) != 0) fs |= FontStyle.Underline;
            return new Font(baseFont, fs);
        }
    }
}
