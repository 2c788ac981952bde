/*
 * Builds fixed-width text for receipt lines and estimates the drawn width of a string. The align
 * methods count length in gb2312 bytes, so a character that takes two bytes in that encoding fills
 * two columns. They pad with spaces from getWhiteString or cut overlong input, and alignCenter
 * builds on alignRight. getDrawLength derives its estimate from two font measurements.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;


namespace PrintModule
{
    public class  Utils
    {
        /// <summary>
        /// Returns iSize copies of cWhiteChar, and a size of 0 gives an empty string. A negative
        /// size fails when the array is created; the callers here pad only when the text fits, so
        /// they never pass one.
        /// </summary>
        public static string getWhiteString(int iSize, char cWhiteChar)
        {
            char[] caWhiteString = new char[iSize];

            for (int i = 0; i < iSize; i++)
            {
                caWhiteString[i] = cWhiteChar;
            }

            return new string(caWhiteString);
        }

        public static string getWhiteString(int iSize)
        {
            return getWhiteString(iSize, ' ');
        }

        /// <summary>
        /// Keeps the last iSize characters of a long code, or left-pads a short one with '0': "123"
        /// at 5 becomes "00123". A null line is treated as a single space before padding.
        /// </summary>
        public static string alignBarCode(string sLine, int iSize)
        {
            if (sLine == null)
                sLine = " ";

            if (sLine.Length > iSize)
                return sLine.Substring(sLine.Length - iSize);
            else
                return Utils.getWhiteString(iSize - sLine.Length, '0') + sLine;
        }

        public static string alignLeft(string sLine, int iSize)
        {
            if (sLine == null)
                sLine = " ";

            // Width is counted in gb2312 bytes, not chars. When the bytes exceed iSize, the first
            // iSize - 1 bytes are decoded back, so "abcdefg" at 5 returns "abcd".
            byte[] line= System.Text.Encoding.GetEncoding("gb2312").GetBytes(sLine);
            if (line.Length > iSize)
                return System.Text.Encoding.GetEncoding("gb2312").GetString(line, 0, iSize - 1);
            else
                return sLine + Utils.getWhiteString(iSize - line.Length);     
        }

        public static string alignRight(string sLine, int iSize)
        {
            if (sLine == null)
                sLine = " ";

            byte[] line= System.Text.Encoding.GetEncoding("gb2312").GetBytes(sLine);
            if (line.Length  > iSize)
                return System.Text.Encoding.GetEncoding("gb2312").GetString(line, 0, iSize - 1);
            else
                return Utils.getWhiteString(iSize - line.Length) + sLine;   
        }

        public static string alignCenter(string sLine, int iSize)
        {
            if (sLine == null)
                sLine = " ";

            // Adds half the free space on the right, then lets alignRight fill the rest on the
            // left. "AB" at 6 gets two trailing spaces and then two leading ones; with odd space
            // the extra goes left, so "ABC" at 6 becomes two spaces, ABC, one space. Too-long text
            // is first cut to (bytes + iSize) / 2 chars: 8 chars at 6 keep 7, which alignRight
            // then trims.
            byte[] line= System.Text.Encoding.GetEncoding("gb2312").GetBytes(sLine);
            if (line.Length > iSize)
                return Utils.alignRight(sLine.Substring(0, Math.Min(sLine.Length, (line.Length + iSize) / 2)), iSize);
            else
                return Utils.alignRight(sLine + Utils.getWhiteString(( iSize - line.Length) / 2), iSize);
        }

        /// <summary>
        /// Uses a default width of 42 columns.
        /// </summary>
        public static string alignCenter(string sLine)
        {
            return alignCenter(sLine, 42);
        }

        /// <summary>
        /// measure the size of string that will be drawn with the font
        /// </summary>
        /// <param name="g">work on</param>
        /// <param name="s">string will be measured</param>
        /// <param name="font">font used to drawing</param>
        /// <param name="brush">drawing tools</param>
        /// <param name="x">left position</param>
        /// <param name="top">top position</param>
        /// <returns></returns>
        public static float getDrawLength(Graphics g, string s, Font font, Brush brush, float x, float top)
        {
            float widthOfSpace = 0;
            float width = 0;
            float heightOfCapitalLetters = 0;
            float heightOfSmallLetters = 0;
 
            SizeF sep;
            sep = g.MeasureString(" ", font);
            widthOfSpace = (float)sep.Width;

            SizeF capital;
            capital = g.MeasureString("A", font);
            width = (float)capital.Width;
            heightOfCapitalLetters = (float)capital.Width;
            float size10 = g.MeasureString("a", font).Width;
            heightOfSmallLetters = (float)size10;
            float averageLetterSize;
            // Each non-space character adds the mean of the widths of "A" and a space, and spaces
            // add nothing. Every branch below yields this same step. With "A" at 8 and a space at
            // 4, "Hi there" counts 7 characters at 6 each, for 42.
            averageLetterSize = (width + widthOfSpace)/2;

            float yyy;
            float leng = 0;
            for (int i = 0; i < s.Length; i++)
            {
                yyy = 0;
                if (!Object.Equals(s[i], ' '))   // Not a space
                {
                    if (((char)s[i]) >= 'a' && ((char)s[i]) <= 'z') // is a small letter
                        yyy = averageLetterSize;
                    else if (((char)s[i]) > 'A' && ((char)s[i]) <= 'Z') // capital letter
                        yyy = averageLetterSize;
                    else // it is punctuation
                        yyy = averageLetterSize;
                }
                else
                    if (!Object.Equals(s[i], ' '))   // Not a space
                        yyy = averageLetterSize;
                leng = leng + yyy;
            }
            return leng;
          }

        public Utils()
        {
        }
    }
}
