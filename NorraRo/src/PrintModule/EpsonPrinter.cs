/*
 * Drives a receipt printer by writing command byte arrays from EpsonPrinterCommpand to a
 * FileCommDevice opened on printerName. A single shared instance is built in the static
 * constructor, and Instance retries opening the port whenever the device reports it is closed.
 * Each output method first writes SELECT_PRINTER, then its commands and data. beginLine and
 * printText never flush; endLine, printBarCode, printCutPartial and openDrawer do. A caller
 * therefore writes a line as beginLine, one or more printText calls, then endLine, and finishes a
 * receipt with printCutPartial.
 */
using System;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;

namespace PrintModule
{
    /// <summary>
    /// EPSON 热敏打印机接口类 目前实现了打印文本功能和切纸功能
    /// </summary>
    public class EpsonPrinter : BasicPrinter
    {
        //热敏打印机的实例
        static readonly EpsonPrinter instance;
        //读取 配置信息的资源
        static ResourceManager resources;
        /// <summary>
        /// Runs once, before first use of the class. Field initializers run before the private
        /// constructor body, so m_CommOutputPrinter already exists when initPort is reached.
        /// </summary>
        static EpsonPrinter()
        {
            instance = new EpsonPrinter();
            //读取配置信息资源
            resources = new ResourceManager("Printer.config", Assembly.GetExecutingAssembly());
        }

        //热敏设备
		FileCommDevice m_CommOutputPrinter=new FileCommDevice();
        private EpsonPrinter()
        {
            initPort();
        }

        /// <summary>
        /// ini init printer
        /// </summary>
        void initPort()
        {
            try
            {
                // The guard keeps an open port from being reinitialised; on first open, init sends
                // the INIT bytes right after opening.
                if (!m_CommOutputPrinter.isOpen())
                    m_CommOutputPrinter.init(printerName, EpsonPrinterCommpand.INIT);
            }
            catch (Exception e)
            {
                // The exception is shown and not rethrown, so the constructor and Instance still
                // return the object even when the port could not be opened.
                System.Windows.Forms.MessageBox.Show(e.Message, " Error to Init printer! ", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Get the EpsonPrinter class instance /单例模式 
        /// </summary>
        public static EpsonPrinter Instance
        {
            get
            {
                // Gives a failed open in the constructor another attempt on every access.
                if (!instance.isOpen())
                    instance.initPort();
                return instance;
            }
        }


        #region 打印机的 接口实现

        /// <summary>
        /// Name of this output device. 
        /// </summary>
        public override string getPrinterName()
        {
            return "";
        }
        /// <summary>
        /// Description of this output device. 
        /// </summary>
        public override string getPrinterDescription()
        {
            return null;
        }

        public override void reset()
        {

        }
        public override void printImage(string imagePath)
        {
            m_CommOutputPrinter.flush();
        }
        public override void printBarCode(string sType, string sCode)
        {
            m_CommOutputPrinter.write(EpsonPrinterCommpand.SELECT_PRINTER);
            m_CommOutputPrinter.write(new byte[] { 0x1d, 0x57, 200, 0x02 });//200 表示长度
            ASCIIEncoding asciiEncode = new ASCIIEncoding();

            m_CommOutputPrinter.write(EpsonPrinterCommpand.CR);			/* CR  */
            m_CommOutputPrinter.write(EpsonPrinterCommpand.LF);			/* LF  */
            m_CommOutputPrinter.write(EpsonPrinterCommpand.BAR_HEIGHT);
            m_CommOutputPrinter.write(EpsonPrinterCommpand.BAR_POSITIONDOWN);
            m_CommOutputPrinter.write(EpsonPrinterCommpand.BAR_HRIFONT1);
            // Any sType other than the two constants writes no symbology command, yet the length
            // and data below are still sent.
            if (BARCODE_EAN13.Equals(sType))
            {
                m_CommOutputPrinter.write(EpsonPrinterCommpand.BAR_CODE43);
            }else if(BARCODE_CODE39.Equals(sType)){
                m_CommOutputPrinter.write(EpsonPrinterCommpand.BAR_CODE45);
            }

            // write(int) sends only the lowest byte, so a 13-character code sends 0x0D and a
            // length of 300 would send 44.
            m_CommOutputPrinter.write(sCode.Length);
            // ASCIIEncoding replaces characters outside ASCII with '?', one byte per character, so
            // the count sent above still matches.
            m_CommOutputPrinter.write(asciiEncode.GetBytes(sCode));
            m_CommOutputPrinter.write(EpsonPrinterCommpand.CR);			/* CR  */
            m_CommOutputPrinter.write(EpsonPrinterCommpand.LF);			/* LF  */
            m_CommOutputPrinter.flush(); ;
        }
        public override void beginLine(int iTextSize)
        {
            m_CommOutputPrinter.write(EpsonPrinterCommpand.SELECT_PRINTER );
            // Sizes 0 to 3 select CHAR_SIZE_0 to CHAR_SIZE_3. Any other value, including
            // negatives, falls back to CHAR_SIZE_0.
            if (iTextSize == 0)
            {
                m_CommOutputPrinter.write(EpsonPrinterCommpand.CHAR_SIZE_0 );
            }
            else if (iTextSize == 1)
            {
                m_CommOutputPrinter.write(EpsonPrinterCommpand.CHAR_SIZE_1 );
            }
            else if (iTextSize == 2)
            {
                m_CommOutputPrinter.write(EpsonPrinterCommpand.CHAR_SIZE_2 );
            }
            else if (iTextSize == 3)
            {
                m_CommOutputPrinter.write(EpsonPrinterCommpand.CHAR_SIZE_3 );
            }
            else
            {
                m_CommOutputPrinter.write(EpsonPrinterCommpand.CHAR_SIZE_0 );
            }
        }
        public override void printText(int iSize, int iStyle, string sText)
        {
            m_CommOutputPrinter.write(EpsonPrinterCommpand.SELECT_PRINTER );
            //Set Character size
            byte[] TextSize;
            // The size is sent as CHAR_SIZE_SET plus one byte; the cast keeps the low eight bits,
            // so 257 is sent as 1.
            if (iSize > 0)
            {
                m_CommOutputPrinter.write(EpsonPrinterCommpand.CHAR_SIZE_SET );
                TextSize = new byte[1];
                TextSize[0] = (byte)iSize;
                m_CommOutputPrinter.write(TextSize );
            }
            //Set style,such as:bold,underline
            if ((iStyle & 1) != 0)
            {
                m_CommOutputPrinter.write(EpsonPrinterCommpand.BOLD_SET );
            }
            if ((iStyle & 2) != 0)
            {
                m_CommOutputPrinter.write(EpsonPrinterCommpand.UNDERLINE_SET );
            }
            //Write text to Comm Port;
            m_CommOutputPrinter.write(Encoding.GetEncoding("gb2312").GetBytes(sText));
            // The text has just been written as GB2312 bytes. The resets below undo exactly the
            // attributes set above, so iStyle 3 turns bold (bit 1) and underline (bit 2) on and
            // then off around the text.
            if ((iStyle & 1) != 0)
            {
                m_CommOutputPrinter.write(EpsonPrinterCommpand.BOLD_RESET );
            }
            if ((iStyle & 2) != 0)
            {
                m_CommOutputPrinter.write(EpsonPrinterCommpand.UNDERLINE_RESET );
            }
            if (iSize > 0)
            {
                m_CommOutputPrinter.write(EpsonPrinterCommpand.CHAR_SIZE_SET );
                // A new byte array is zero-filled, so this sends size 0 to undo the size set for
                // this text.
                TextSize = new byte[1];
                m_CommOutputPrinter.write(TextSize );
            }

        }
        public override void endLine()
        {
            // CR and LF end the line, and this flush is the only one in the
            // beginLine/printText/endLine sequence.
            m_CommOutputPrinter.write(EpsonPrinterCommpand.SELECT_PRINTER  );
            m_CommOutputPrinter.write(EpsonPrinterCommpand.CR  );/* CR  */
            m_CommOutputPrinter.write(EpsonPrinterCommpand.LF  );/* LF  */
            m_CommOutputPrinter.flush();
        }

        public override void printCutPartial()
        {
            // The two CR/LF pairs feed paper past the last line before the partial cut.
            m_CommOutputPrinter.write(EpsonPrinterCommpand.SELECT_PRINTER );
            m_CommOutputPrinter.write(EpsonPrinterCommpand.CR );/* CR  */
            m_CommOutputPrinter.write(EpsonPrinterCommpand.LF );/* LF  */
            m_CommOutputPrinter.write(EpsonPrinterCommpand.CR );/* CR  */
            m_CommOutputPrinter.write(EpsonPrinterCommpand.LF );/* LF  */

            m_CommOutputPrinter.write(EpsonPrinterCommpand.PARTIAL_CUT_1  );
            m_CommOutputPrinter.flush();
        }


        public override void openDrawer()
        {
            m_CommOutputPrinter.write(EpsonPrinterCommpand.SELECT_PRINTER  );
            m_CommOutputPrinter.write(EpsonPrinterCommpand.OPEN_DRAWER  );
            m_CommOutputPrinter.flush();
        }

        public override void printTest()
        {
            // Prints 16 lines: four sizes times four style values (plain, bold, underline, both).
            // printText gets size 0, so each group of four uses the size set by beginLine.
            for (int iTextSize = 0; iTextSize < 4; iTextSize++)
            {
                beginLine(iTextSize);
                for (int iStyle = 0; iStyle < 4; iStyle++)
                {
                    printText(0, iStyle, "0123456789abcdefghABCDEFGH" );
                    endLine();
                }
            }
            printCutPartial();
            close();
        }
		
		public override void close()
		{
			// Flushing before close pushes out any bytes from printText calls that no endLine has
			// flushed.
			if(isOpen())
			{
				m_CommOutputPrinter.flush();
				m_CommOutputPrinter.close();
			}
		}

		public bool isOpen()
		{
			return m_CommOutputPrinter.isOpen();
		}
        #endregion

        /// <summary>
        /// Reads from the Printer.config resource set loaded in the static constructor;
        /// ResourceManager.GetString returns null for a key it does not find.
        /// </summary>
        public static string getResource(string pResourceKey)
        {
            return resources.GetString(pResourceKey);
        }
    }
}
