/*
 * Draws a receipt, described as a DataTable of print rows, onto a PrintPageEventArgs page, and
 * builds that table. getTbPrint creates the columns and their defaults. The AddData overloads
 * append rows after RepCLF has turned markup into line breaks. PrintData walks the rows in order,
 * draws each one and moves a running y offset down, then returns that offset. Tag rows switch a
 * static price-alignment flag on or off or insert a signature image, while other rows are sized by
 * getFont and strLinenum and drawn directly or through writeLine2e. The static flag and the
 * StringFormat are shared by every call.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
namespace Common
{
    public class PrintModule
    {
        /// <summary>
        /// Used only to draw the five-character prefix of PrintInfoFormat rows, whatever font the
        /// row itself names.
        /// </summary>
        static Font tempfont = new Font("GulimChe", 10, FontStyle.Regular);
        /// <summary>
        /// LineLimit draws only whole lines inside a layout rectangle; PrintData sets the alignment
        /// to Center at the start of each call.
        /// </summary>
        private static readonly StringFormat fmt = new StringFormat(StringFormatFlags.LineLimit);
        /// <summary>
        /// True between a "TAG:Price Start." row and a "TAG:Price End." row. Because it is static,
        /// it stays set into later PrintData calls if no End row follows.
        /// </summary>
        static bool PrintPriceTag = false;
        public static string InvoiceID = "";  
        /// <summary>
        /// 邏輯打印數據打印數據
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">PrintPageEventArgs</param>
        /// <param name="dt">邏輯打印數據</param>
        /// <param name="PrintAreaWidth">打印區域寬度</param>
        public static float PrintData(object sender, PrintPageEventArgs e, DataTable dt, int PrintAreaWidth)
        {
            // Only the centred branch passes fmt; the other DrawString calls use point overloads,
            // so this alignment does not affect them.
            fmt.Alignment = StringAlignment.Center;  
            int Linenum;
            float rowHeight = 0; //當前行所占用的高度
            // Grows with every drawn row; its final value is returned as the total height used.
            float ydrawing = 0; //y方向偏移量
            float xdrawing = 0; //x方向偏移量
            RectangleF MRectangleF;
            Font PrintFont;
            string printLine;
            Linenum = 1;
            // Rows are handled in table order. Each drawing branch must advance ydrawing, or the
            // next row is drawn over it.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                printLine = dt.Rows[i]["PrintLine"].ToString();
                // Tag rows must match exactly, trailing period included; they draw nothing and
                // leave ydrawing unchanged.
                if (printLine == "TAG:Price Start.")
                {
                    PrintPriceTag = true;
                    continue;
                }
                else if (printLine == "TAG:Price End.")
                {
                    PrintPriceTag = false;
                    continue;
                }
                else if (printLine.IndexOf("TAG:SignatureCapture|") != -1)
                {
                    // Whatever follows the tag is passed to getSigPict as the picture path.
                    string fPath = printLine.Replace("TAG:SignatureCapture|", "");
                    int iPos2 = Application.ExecutablePath.LastIndexOf("\\");
                    string curPath = Application.ExecutablePath.Substring(0, iPos2) + "\\picture\\";                      
                    Bitmap bm = new Bitmap(1, 1);
                    // The image is drawn only when getSigPict returns true; otherwise the row
                    // takes up no vertical space.
                    if (NorraRo.CNN.getSigPict(fPath, ref bm))
                    {
                        int xpos = 70;                           
                        // The picture sits at a fixed x of 70 and is drawn at its own pixel size.
                        MRectangleF = new RectangleF(xpos, ydrawing, bm.Width, bm.Height);
                        e.Graphics.DrawImage(bm, MRectangleF);
                        // The advance is the bitmap height minus 13, so an 80-high image moves the
                        // next row down by 67.
                        ydrawing += (bm.Height-13);
                    }
                    continue;
                }
                
                // Convert.ToInt32 throws on DBNull, so FontSize and FontStyle must hold values;
                // rows from getTbPrint default to 12 and 0.
                PrintFont = getFont(dt.Rows[i]["FontName"].ToString(), System.Convert.ToInt32(dt.Rows[i]["FontSize"]), System.Convert.ToInt32(dt.Rows[i]["FontStyle"]));

                // The row height is the font height times the number of line-break-separated
                // parts. With a font height of 19 and two parts, rowHeight is 38.
                Linenum = strLinenum(printLine);
                rowHeight = PrintFont.GetHeight(e.Graphics) * Linenum;  
                // Needs both the PrintInfoFormat setting equal to 1 and the tag somewhere in the
                // line.
                if (NorraRo.CNN.intConfig("PrintInfoFormat") == 1 && printLine.IndexOf("TAG:PrintInfoFormat|") != -1)
                {
                    printLine = printLine.Replace("TAG:PrintInfoFormat|", "");
                    // The first five characters after the tag become a prefix drawn in tempfont at
                    // the current xdrawing. The remaining text must have at least five characters,
                    // or Substring throws.
                    string prefix = printLine.Substring(0, 5);
                    printLine = printLine.Substring(5);
                    e.Graphics.DrawString(prefix, PrintModule.tempfont, Brushes.Black, xdrawing, ydrawing);                                  
                    // The rest is reformatted by FormatAddress with the row font and drawn 38
                    // units right of the prefix, while Linenum still counts the unformatted text.
                    printLine = NorraRo.CNN.FormatAddress(e.Graphics, PrintFont, printLine);
                    PrintModule.writeLine2e(e.Graphics, printLine, PrintFont, Linenum, xdrawing + 38, ref ydrawing, System.Convert.ToBoolean(dt.Rows[i]["IFColor"]));
                    
                    // If the formatted text contains Globals.sLF, one more PrintFont.Height is
                    // added on top of the advance that writeLine2e already made.
                    if (printLine.IndexOf(Globals.sLF) != -1)
                      ydrawing += PrintFont.Height;  
                }
                else if (printLine == NorraRo.CNN.Print_Line)
                {
                    // The rule runs from x 0 to 300, five units below the current y, and advances
                    // by a fixed 10 whatever the row's font.
                    e.Graphics.DrawLine(Pens.Black, 0, ydrawing + 5, 300, ydrawing + 5); ydrawing += 10; 
                }
                else 
                { //不是換頁打印
                    // Set format of string.
                    if (dt.Rows[i]["PrintStyle"].ToString().ToLower() == "center")
                    { //居中打印                        
                        // The rectangle spans the full print width, so fmt centres the text
                        // horizontally; IFColor chooses red instead of black.
                        MRectangleF = new RectangleF(0, ydrawing, PrintAreaWidth, ydrawing + rowHeight);
                        e.Graphics.DrawString(printLine, PrintFont, System.Convert.ToBoolean(dt.Rows[i]["IFColor"]) ? Brushes.Red : Brushes.Black, MRectangleF, fmt);
                        ydrawing += rowHeight;
                    }
                    else
                    {                        
                        // Price mode is on, or the line starts with "Unpaid Balance" and has at
                        // least one more character after it.
                        if (PrintPriceTag || (printLine.Length > 14 && printLine.Substring(0, 14) == "Unpaid Balance"))
                        {
                            // Splitting "Total   12.50" gives ["Total", "12.50"]; runs of spaces
                            // create no empty entries.
                            string[] words = printLine.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            if (words.Length > 1)
                            {
                                // The label is the line with the last word removed and trailing
                                // spaces trimmed, so "Total   12.50" gives "Total".
                                string label = printLine.Replace(words[words.Length - 1], "").TrimEnd();
                                string numberText = words[words.Length - 1].Trim(); //numberText是數字
                                // Only a last word that Globals.IsNumeric accepts is
                                // right-aligned; otherwise the row is drawn like an ordinary line.
                                if (Globals.IsNumeric(numberText))
                                {
                                    e.Graphics.DrawString(label, PrintFont, Brushes.Black, xdrawing, ydrawing);
                                    // Right-aligns the number. With PrintAreaWidth 280 and "12.50"
                                    // measuring 40, the number starts at x 240.
                                    xdrawing = (float)PrintAreaWidth - getGrapStrSize(e.Graphics, numberText, PrintFont);
                                    e.Graphics.DrawString(numberText, PrintFont, Brushes.Black, xdrawing, ydrawing);
                                    // Resets x so the right-aligned position does not carry into
                                    // the next row.
                                    xdrawing = 0;
                                    ydrawing += rowHeight;
                                }
                                else
                                {
                                    // DataTable column lookup ignores case, so "xpos" finds the
                                    // "xPos" column made by getTbPrint.
                                    xdrawing = (float)System.Convert.ToDouble(dt.Rows[i]["xpos"]);
                                    writeLine2e(e.Graphics, printLine, PrintFont, Linenum, xdrawing, ref ydrawing, System.Convert.ToBoolean(dt.Rows[i]["IFColor"]));
                                }
                            }
                            else
                            {
                                xdrawing = (float)System.Convert.ToDouble(dt.Rows[i]["xpos"]);
                                writeLine2e(e.Graphics, printLine, PrintFont, Linenum, xdrawing, ref ydrawing, System.Convert.ToBoolean(dt.Rows[i]["IFColor"]));
                            }
                        }
                        else
                        {
                            xdrawing = (float)System.Convert.ToDouble(dt.Rows[i]["xpos"]);
                            writeLine2e(e.Graphics, printLine, PrintFont, Linenum, xdrawing, ref ydrawing, System.Convert.ToBoolean(dt.Rows[i]["IFColor"]));
                        }
                    }
                }
            }



            // Total vertical space used by all rows drawn in this call.
            return ydrawing;
        }

        /// <summary>
        /// 計算當前字符串的長度
        /// </summary>
        /// <param name="e">Graphics</param>
        /// <param name="curString">當前計算的字符串</param>
        /// <param name="curFont">當前打印字符串的字體</param>
        /// <returns>背景打印大小</return>
        public static int getGrapStrSize(Graphics e, string curString, Font curFont)
        {
            // An empty string returns 0 without measuring.
            if (curString == "")
            {
                return 0;
            }
            else
                return (System.Convert.ToInt32(e.MeasureString(curString, curFont).Width));
        }

        /// <summary>
        /// 根據Font Style 獲得font
        /// </summary>
        /// <param name="FontName"></param>
        /// <param name="FontSize"></param>
        /// <param name="Fstyle"></param>
        /// <returns></returns>
        public static Font getFont(string FontName, int FontSize, int Fstyle)
        {
            // A size of 0 falls back to 12 points.
            if(FontSize == 0) FontSize = 12;
            // When getOSVersion reports 10, every style is forced to Regular.
            if (NorraRo.CNN.getOSVersion() == 10) Fstyle = 0;
            Font MyFont;
            // 0 is Regular, 1 Bold, 2 Italic and 3 Bold plus Italic; any other value falls back to
            // Regular.
            switch (Fstyle)
            {
                case 0:
                    MyFont = new Font(FontName, FontSize, FontStyle.Regular);
                    break;
                case 1:
                    MyFont = new Font(FontName, FontSize, FontStyle.Bold);
                    break;
                case 2:
                    MyFont = new Font(FontName, FontSize, FontStyle.Italic);
                    break;
                case 3:
                    MyFont = new Font(FontName, FontSize, FontStyle.Bold | FontStyle.Italic);
                    break;
                default:
                    MyFont = new Font(FontName, FontSize, FontStyle.Regular);
                    break;
            }
            return MyFont;
        }

        /// <summary>
        /// 當前字符串打印所需要的行數
        /// </summary>
        /// <param name="str">string</param>
        /// <returns>行數</returns>
        public static int strLinenum(string str)
        {
            // Null, empty or whitespace-only text still counts as one line, so blank rows keep
            // their height.
            if (str == null || str.Trim() == string.Empty)
            {
                return 1;
            }
            else
            {
                // Counts the parts split on Globals.cLF. "A", cLF, "B" gives 2, and a trailing
                // separator adds one more, empty, part.
                string[] strArr = str.Split(Globals.cLF);
                return strArr.Length;
            }
        }

  

        /// <summary>
        /// 根據行數打印
        /// </summary>
        /// <param name="e">Graphics</param>
        /// <param name="Line">當前打印字符串</param>
        /// <param name="fnt">Font Style</param>
        /// <param name="numOfLine">當前打印字符串行數</param>
        /// <param name="xpos">x方向偏移量</param>
        /// <param name="ypos">y方向偏移量</param>
        public static void writeLine2e(Graphics e, string Line, Font fnt, int numOfLine, float xpos, ref float ypos, bool IFColor)
        {
            // DrawString at a point does not wrap, so the line breaks in Line are the only breaks.
            if (IFColor)
            {
                e.DrawString(Line, fnt, Brushes.Red, xpos, ypos);
            }
            else
            {
                e.DrawString(Line, fnt, Brushes.Black, xpos, ypos);
            }
            // Moves the caller's y down by the font height times numOfLine, however the text
            // actually rendered.
            ypos = ypos + (float)((fnt.GetHeight(e)) * numOfLine);
        }

        /// <summary>
        /// 根據DataTable結構得到初始化DataTable
        /// </summary>
        /// <returns>DataTable</returns>
        public static DataTable getTbPrint()
        {
            // These are the columns PrintData reads. The defaults fill whatever an AddData
            // overload leaves unset.
            DataTable tb = new DataTable();
            DataColumn col = new DataColumn("PrintLine",typeof(string));
             col.DefaultValue = "";
            tb.Columns.Add(col);
            col = new DataColumn("FontName", typeof(string));
            col.DefaultValue = "GulimChe";
           tb.Columns.Add(col);
            col = new DataColumn("FontStyle", typeof(int));
            col.DefaultValue =0;
            tb.Columns.Add(col);
            col = new DataColumn("FontSize", typeof(int));
            col.DefaultValue =12;
             tb.Columns.Add(col);
             col = new DataColumn("PrintStyle", typeof(string));
             // The string column stores "0", which does not equal "center", so rows are
             // left-aligned at xPos by default.
             col.DefaultValue = 0;
            tb.Columns.Add(col);
            col = new DataColumn("xPos", typeof(int));
            col.DefaultValue = 0;   
            tb.Columns.Add(col);
            col = new DataColumn("PrintControl", typeof(int));
            col.DefaultValue = 0;  
              tb.Columns.Add(col);
              // False draws in black, true in red.
              col = new DataColumn("IFColor", typeof(bool));     
            col.DefaultValue = false;
            tb.Columns.Add(col);
            return tb;
        }

        /// <summary>
        /// 打印數據
        /// </summary>
        /// <param name="tb">DataTable</param>
        /// <param name="PrintLine">打印信息</param>
        /// <param name="FontName">字體名稱</param>
        /// <param name="FontSize">字體大小</param>
        /// <param name="xPos">X起始坐標</param>
        /// <param name="FontStyle">字體屬性</param>
        /// <param name="PrintStyle">打印屬性</param>
        /// <param name="PrintControl">換頁</param>
        /// <param name="IFColor">是否顏色</param>
        public static void AddData(ref DataTable dt, string PrintLine, string FontName, int FontSize, int xPos, int FontStyle, string PrintStyle, int PrintControl, bool IFColor)
        {
            // Every overload runs RepCLF first, so PrintData and strLinenum see Globals.cLF breaks
            // instead of markup.
            PrintLine = RepCLF(PrintLine);
            DataRow rowtemp;
            rowtemp = dt.NewRow();
            rowtemp["PrintLine"] = PrintLine;
            rowtemp["FontName"] = FontName;
            rowtemp["FontStyle"] = FontStyle;
            rowtemp["FontSize"] = FontSize;
            rowtemp["PrintStyle"] = PrintStyle;
            rowtemp["xPos"] = xPos;
            rowtemp["PrintControl"] = PrintControl;
            rowtemp["IFColor"] = IFColor;
            dt.Rows.Add(rowtemp);
        }

        /// <summary>
        /// 打印數據
        /// </summary>
        /// <param name="tb">DataTable</param>
        /// <param name="PrintLine">打印信息</param>
        /// <param name="FontName">字體名稱</param>
        /// <param name="FontSize">字體大小</param>
        /// <param name="xPos">X起始坐標</param>
        /// <param name="FontStyle">字體屬性</param>
        /// <param name="PrintStyle">打印屬性</param>
        /// <param name="PrintControl">換頁</param>
        public static void AddData(ref DataTable dt, string PrintLine, string FontName, int FontSize, int xPos, int FontStyle, string PrintStyle, int PrintControl)
        {
            // Same as the overload above except IFColor, which keeps its default of false.
            PrintLine = RepCLF(PrintLine);
            DataRow rowtemp;
            rowtemp = dt.NewRow();
            rowtemp["PrintLine"] = PrintLine;
            rowtemp["FontName"] = FontName;
            rowtemp["FontStyle"] = FontStyle;
            rowtemp["FontSize"] = FontSize;
            rowtemp["PrintStyle"] = PrintStyle;
            rowtemp["xPos"] = xPos;
            rowtemp["PrintControl"] = PrintControl;
            dt.Rows.Add(rowtemp);
        }

        /// <summary>
        /// 打印數據
        /// </summary>
        /// <param name="tb">DataTable</param>
        /// <param name="PrintLine">打印信息</param>
        /// <param name="FontName">字體名稱</param>
        /// <param name="FontSize">字體大小</param>
        /// <param name="xPos">X起始坐標</param>
        /// <param name="FontStyle">字體屬性</param>
        /// <param name="PrintStyle">打印屬性</param>
        public static void AddData(ref DataTable dt, string PrintLine,string FontName,int FontSize,int xPos,int FontStyle,string PrintStyle)
        {
            // PrintControl and IFColor keep their defaults.
            PrintLine = RepCLF(PrintLine);
            DataRow rowtemp;
            rowtemp=dt.NewRow();
            rowtemp["PrintLine"] = PrintLine;
            rowtemp["FontName"] = FontName;
            rowtemp["FontStyle"] = FontStyle;
            rowtemp["FontSize"] = FontSize;
            rowtemp["PrintStyle"] = PrintStyle;
            rowtemp["xPos"] = xPos;
            dt.Rows.Add(rowtemp);
        }

        /// <summary>
        /// 打印數據
        /// </summary>
        /// <param name="tb">DataTable</param>
        /// <param name="PrintLine">打印信息</param>
        /// <param name="FontName">字體名稱</param>
        /// <param name="FontSize">字體大小</param>
        /// <param name="xPos">X起始坐標</param>
        /// <param name="FontStyle">字體屬性</param>
        public static void AddData(ref DataTable dt, string PrintLine,string FontName,int FontSize,int xPos,int FontStyle)
        { //普通打印，不放不設定打印屬性
            // PrintStyle keeps its default, so the row is drawn left-aligned at xPos.
            PrintLine = RepCLF(PrintLine);
            DataRow rowtemp;
            rowtemp=dt.NewRow();
            rowtemp["PrintLine"] = PrintLine;
            rowtemp["FontName"] = FontName;
            rowtemp["FontStyle"] = FontStyle;
            rowtemp["FontSize"] = FontSize;
            rowtemp["xPos"] = xPos;
            dt.Rows.Add(rowtemp);
        }

        /// <summary>
        /// 打印數據
        /// </summary>
        /// <param name="tb">DataTable</param>
        /// <param name="PrintLine">打印信息</param>
        /// <param name="FontName">字體名稱</param>
        /// <param name="FontSize">字體大小</param>
        /// <param name="xPos">X起始坐標</param>
        public static void AddData(ref DataTable dt, string PrintLine, string FontName, int FontSize, int xPos)
        {  //普通打印，不放不設定打印屬性           
            // FontStyle keeps its default of 0, which gives a Regular font.
            PrintLine = RepCLF(PrintLine);
            DataRow rowtemp;
            rowtemp=dt.NewRow();
            rowtemp["PrintLine"] = PrintLine; 
            rowtemp["FontName"] = FontName;
            rowtemp["FontSize"] = FontSize;
            rowtemp["xPos"] = xPos;
            dt.Rows.Add(rowtemp);
        }

        /// <summary>
        /// 打印數據
        /// </summary>
        /// <param name="tb">DataTable</param>
        /// <param name="PrintLine">打印信息</param>
        /// <param name="FontName">字體名稱</param>
        /// <param name="FontSize">字體大小</param>
        public static void AddData(ref DataTable dt, string PrintLine,string FontName,int FontSize)
        {  //普通打印，不放不設定打印屬性
            // xPos keeps its default of 0, placing the row at the left edge.
            PrintLine = RepCLF(PrintLine);
            DataRow rowtemp;
            rowtemp=dt.NewRow();
            rowtemp["PrintLine"] = PrintLine;          
            rowtemp["FontName"] = FontName;
            rowtemp["FontSize"] = FontSize;
            dt.Rows.Add(rowtemp);
        }

        /// <summary>
        /// 打印數據
        /// </summary>
        /// <param name="tb">DataTable</param>
        /// <param name="PrintLine">打印信息</param>
        /// <param name="FontName">字體名稱</param>
        public static void AddData(ref DataTable dt, string PrintLine,string FontName)
        {  //普通打印，不放不設定打印屬性
            // FontSize keeps its default of 12.
            PrintLine = RepCLF(PrintLine);
            DataRow rowtemp;
            rowtemp=dt.NewRow();
            rowtemp["PrintLine"] = PrintLine;
            rowtemp["FontName"] = FontName;
            dt.Rows.Add(rowtemp);
        }

        /// <summary>
        /// 打印數據
        /// </summary>
        /// <param name="tb">DataTable</param>
        /// <param name="PrintLine">打印信息</param>
        /// <param name="FontName">字體名稱</param>
        /// <param name="FontSize">字體大小</param>
        /// <param name="FontStyle">字體屬性</param>
        /// <param name="PrintStyle">打印屬性</param>
        /// <param name="IFColor">是否顏色</param>
        public static void AddData(ref DataTable dt, string PrintLine, string FontName, int FontSize, int FontStyle, string PrintStyle, bool IFColor)
        {
            // No xPos is set, so the row starts at 0 unless PrintStyle is "center".
            PrintLine = RepCLF(PrintLine);
            DataRow rowtemp;
            rowtemp = dt.NewRow();
            rowtemp["PrintLine"] = PrintLine;
            rowtemp["FontName"] = FontName;
            rowtemp["FontStyle"] = FontStyle;
            rowtemp["FontSize"] = FontSize;
            rowtemp["PrintStyle"] = PrintStyle;
            rowtemp["IFColor"] = IFColor;
            dt.Rows.Add(rowtemp);
        }

          /// <summary>
        /// 打印數據
        /// </summary>
        /// <param name="tb">DataTable</param>
        /// <param name="PrintLine">打印信息</param>
        /// <param name="FontName">字體名稱</param>
        /// <param name="FontSize">字體大小</param>
        /// <param name="FontStyle">字體屬性</param>
        /// <param name="PrintStyle">打印屬性</param>
        public static void AddData(ref DataTable dt,string PrintLine,string FontName,int FontSize,int FontStyle,string PrintStyle)
        {
            // Like the overload above, but IFColor keeps its default of false.
            PrintLine = RepCLF(PrintLine);
            DataRow rowtemp;
            rowtemp = dt.NewRow();
            rowtemp["PrintLine"] = PrintLine;           
            rowtemp["FontName"] = FontName;
            rowtemp["FontStyle"] = FontStyle;
            rowtemp["FontSize"] = FontSize;
            rowtemp["PrintStyle"] = PrintStyle;
            dt.Rows.Add(rowtemp);
        }

        /// <summary>
        /// 替換換行
        /// </summary>
        /// <param name="str">string</param>
        /// <returns>string</returns>
        public static string RepCLF(string str)
        {
            // "<B>" is removed, while "</B>" and "||" each become '~'. Then every '~', including
            // any already in the input, becomes Globals.cLF, so "Name||Tel" prints as two lines.
            str = str.Replace("<B>", "").Replace("</B>", "~").Replace("||", "~");
            str = str.Replace('~',Globals.cLF);
            return str;
        }
      
    }

}
