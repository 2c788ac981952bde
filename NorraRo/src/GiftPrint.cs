/*
 * Prints a text slip a set number of times. Each page has a centred header from CNN.resname, the
 * current date and time, and body lines from the supplied text split on '/'. An optional masked
 * account and signature block follows, then CNN's special text and a paper-cut marker. print()
 * attaches the one page handler to two PrintDocuments. Each copy goes to the printer named by
 * CNN.DefaultPrinter, or to prdoc when that name is not valid. The page handler keeps a running y
 * position, advances it by the height of each block it draws, and reads most of its text and the
 * print width from CommonBase.CNN.
 */
using System;
using CommonBase;
using System.Drawing; 

using System.Drawing.Imaging;

namespace NorraRo
{
    public class GiftPrint
    {
        /// <summary>
        /// Body text; each '/'-separated piece becomes one printed line.
        /// </summary>
        string printStr; 
         
        /// <summary>
        /// Fallback document; no printer name is set on it, so its settings point at the system
        /// default printer.
        /// </summary>
        System.Drawing.Printing.PrintDocument prdoc = new System.Drawing.Printing.PrintDocument();
        /// <summary>
        /// Number of copies; a value below 1 makes print() send nothing.
        /// </summary>
        int prcount = 1;

        /// <summary>
        /// Digits printed after the account mask; cleared once drawn, so of several copies only the
        /// first carries the account and signature lines.
        /// </summary>
        public string ccNum = string.Empty;

        public GiftPrint(string Mystring, string ccnum,int count)
        {
            printStr = Mystring;
            prcount = count;
            ccNum = ccnum;
            // An explicit StandardPrintController prints without the status dialog PrintDocument
            // would otherwise show in an interactive session.
            prdoc.PrintController = new System.Drawing.Printing.StandardPrintController();
        }

        public void print()
        {
            // A new document on each call, bound to CNN.DefaultPrinter; IsValid below decides
            // whether it or prdoc prints.
            System.Drawing.Printing.PrintDocument pd1 = new System.Drawing.Printing.PrintDocument();
            pd1.PrinterSettings.PrinterName = CommonBase.CNN.DefaultPrinter;
            pd1.PrintController = new System.Drawing.Printing.StandardPrintController();
            pd1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument1_PrintPage_1);
            this.prdoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument1_PrintPage_1);


            // Each pass prints one full page, and IsValid is checked again for every copy.
            for (int i = 1; i <= prcount; i++)
            {
                if (pd1.PrinterSettings.IsValid)
                {
                    pd1.Print();

                }
                else
                {
                    prdoc.Print();
                }

            }
        }
        #region Fonts and StringFormat objects used for drawing
        /// <summary>
        /// All fonts and the format are static, so every GiftPrint instance shares them.
        /// </summary>
        private static Font PrintDocument1_PrintPage_1_headfont = new Font("Tw Cen MT", 14, FontStyle.Bold);
        private static Font PrintDocument1_PrintPage_1_adfont = new Font("GulimChe", 10);
        private static Font PrintDocument1_PrintPage_1_titlefont = new Font("GulimChe", 14, FontStyle.Bold);
        private static Font PrintDocument1_PrintPage_1_titleheadfont = new Font("Tw Cen MT", 14, FontStyle.Bold);
        private static Font PrintDocument1_PrintPage_1_head2font = new Font("Tw Cen MT", 12, FontStyle.Bold);
        private static Font PrintDocument1_PrintPage_1_cufnt = new Font("GulimChe", 10);
        private static Font PrintDocument1_PrintPage_1_specialFnt = new Font("GulimChe", 10);
        private static Font PrintDocument1_PrintPage_1_bodyfnt = new Font("GulimChe", 10.5f);
        /// <summary>
        /// LineLimit shows only whole lines within each layout rectangle; the page handler sets
        /// Alignment to Center, and because the object is shared it stays centred for every later
        /// use.
        /// </summary>
        private static StringFormat PrintDocument1_PrintPage_1_fmt = new StringFormat(StringFormatFlags.LineLimit);

        #endregion
        private void PrintDocument1_PrintPage_1(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // y_axes is the top of the next block, starting 15 units down; each block adds its
            // height to it.
            float y_axes = 15;
            float printwidth =0;
            float headheight;
            #region header
            string custname = CommonBase.CNN.resname;

            headheight = PrintDocument1_PrintPage_1_titleheadfont.GetHeight(e.Graphics);
            RectangleF headrect = new RectangleF(printwidth, y_axes, CommonBase.CNN.intPrintAreaWidth, y_axes + headheight);

            PrintDocument1_PrintPage_1_fmt.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(custname, PrintDocument1_PrintPage_1_titleheadfont, Brushes.Black, headrect, PrintDocument1_PrintPage_1_fmt);

            // The header advances by the title font height times the number of lines strLinenum
            // counts in the name.
            y_axes = y_axes + headheight * CommonBase.CNN.strLinenum(custname);

            ///////////////////////
            if (CommonBase.CNN.resname2 != "")
            {
                // A second name line is drawn only when resname2 is non-empty.
                custname = CommonBase.CNN.resname2;

                headheight = PrintDocument1_PrintPage_1_head2font.GetHeight(e.Graphics) * CommonBase.CNN.strLinenum(custname);
                headrect = new RectangleF(printwidth, y_axes, CommonBase.CNN.intPrintAreaWidth, y_axes + headheight);


                e.Graphics.DrawString(custname, PrintDocument1_PrintPage_1_head2font, Brushes.Black, headrect, PrintDocument1_PrintPage_1_fmt);

                y_axes = y_axes + headheight;
            }

            ////////////////
            custname = CommonBase.CNN.AddressAndTelInfo;
            // Fax info is appended on its own line only when present.
            if (CommonBase.CNN.faxinfo != String.Empty)
            {
                custname = custname + CommonBase.GlobalConstants.CRLF + CommonBase.CNN.faxinfo;
            }

            headheight = PrintDocument1_PrintPage_1_adfont.GetHeight(e.Graphics) * CommonBase.CNN.strLinenum(custname);
            headrect = new RectangleF(printwidth, y_axes, CommonBase.CNN.intPrintAreaWidth, y_axes + headheight);

            e.Graphics.DrawString(custname, PrintDocument1_PrintPage_1_adfont, Brushes.Black, headrect, PrintDocument1_PrintPage_1_fmt);

            y_axes = y_axes + headheight;
            #endregion header
            custname =System.DateTime.Now.ToString() ;

            // spe2e and writeLine2e draw at y_axes and advance it through the ref parameter.
            CommonBase.CNN.spe2e(e.Graphics,ref y_axes);
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.GlobalConstants.CRLF, PrintDocument1_PrintPage_1_adfont,1,0, ref y_axes, false);

            // This height comes from the date text and is reused for every body line below.
            headheight = PrintDocument1_PrintPage_1_adfont.GetHeight(e.Graphics) * CommonBase.CNN.strLinenum(custname);
            headrect = new RectangleF(printwidth, y_axes, CommonBase.CNN.intPrintAreaWidth, y_axes + headheight);

            e.Graphics.DrawString(custname, PrintDocument1_PrintPage_1_adfont, Brushes.Black, headrect, PrintDocument1_PrintPage_1_fmt);

            y_axes = y_axes + headheight;

            #region body
            string bodytext = printStr;
            if (bodytext != string.Empty)
            {
                // Example: "Gift card/Balance 20.00" prints two centred lines, one date-line
                // height apart.
                string[] bodylines = bodytext.Split("/".ToCharArray());
                foreach (string bodyline in bodylines)
                {
                    headrect = new RectangleF(printwidth, y_axes, CommonBase.CNN.intPrintAreaWidth, y_axes + headheight);
                    e.Graphics.DrawString(bodyline, PrintDocument1_PrintPage_1_adfont, Brushes.Black, headrect, PrintDocument1_PrintPage_1_fmt);
                    y_axes = y_axes + headheight;
                }
            }
            #endregion body

            // Drawn only while ccNum holds digits.
            if (!ccNum.Equals(string.Empty))
            {
                CommonBase.CNN.spe2e(e.Graphics, ref y_axes);

                custname = "Account: ***********" + ccNum;
                CommonBase.CNN.writeLine2e(e.Graphics, custname, PrintDocument1_PrintPage_1_cufnt, 1, 0, ref y_axes, false);
                CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0, ref y_axes, false);
                CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0, ref y_axes, false);
                
                custname = "Signature: __________________________";
                CommonBase.CNN.writeLine2e(e.Graphics, custname, PrintDocument1_PrintPage_1_cufnt, 1, 0, ref y_axes, false);
                CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0, ref y_axes, false);
                CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0, ref y_axes, false);
                // After this, later copies from the same print() call, and later calls, leave out
                // the account block unless ccNum is set again.
                ccNum = string.Empty;

            }
            CommonBase.CNN.spe2e(e.Graphics, ref y_axes);

            #region special text
            custname = CommonBase.CNN.specialtext;

            headheight = PrintDocument1_PrintPage_1_adfont.GetHeight(e.Graphics) * CommonBase.CNN.strLinenum(custname);

            headrect = new RectangleF(printwidth, y_axes, CommonBase.CNN.intPrintAreaWidth, y_axes + headheight);

            e.Graphics.DrawString(custname, PrintDocument1_PrintPage_1_bodyfnt, Brushes.Black,headrect , PrintDocument1_PrintPage_1_fmt);

            y_axes = y_axes + headheight;

            // The cut marker sits 25 units below the special text and is drawn in light grey.
            RectangleF papercutdot = new RectangleF(printwidth, y_axes+25, CommonBase.CNN.intPrintAreaWidth, y_axes + headheight);

            
            e.Graphics.DrawString(CommonBase.GlobalConstants.PaperCutDot, PrintDocument1_PrintPage_1_bodyfnt, Brushes.LightGray, papercutdot, PrintDocument1_PrintPage_1_fmt);
            #endregion special text

        }
    }
}
