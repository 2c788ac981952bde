/*
 * Writes plain ASCII lines to a file-based communication device named by BasicPrinter.printerName.
 * One instance is created in the static constructor, and Instance reopens its port when closed, so
 * callers can close after a job and fetch it again. Text goes out byte for byte followed by a line
 * feed; line, cut and drawer calls only flush, and image, barcode and reset do nothing. Open
 * failures are shown in a message box instead of being thrown.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace PrintModule
{
    public class TextPrinter : BasicPrinter
    {
        private FileCommDevice m_CommOutputPrinter = new FileCommDevice();
        private static ResourceManager resources;
        private static readonly TextPrinter instance;

        static TextPrinter()
        {
            // instance is built before resources is assigned, so code run by the constructor
            // cannot use getResource.
            instance = new TextPrinter();
            resources = new ResourceManager("Printer.config", Assembly.GetExecutingAssembly());
        }

        private TextPrinter()
        {
            initPort();
        }

        private void initPort()
        {
            try
            {
                if (!m_CommOutputPrinter.isOpen())
                {
                    m_CommOutputPrinter.init(BasicPrinter.printerName);
                }
            }
            catch (Exception ex)
            {
                // The error is swallowed and the device stays closed; the next Instance access
                // tries to open it again.
                MessageBox.Show(ex.Message, " Error to Init printer! ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public static TextPrinter Instance
        {
            get
            {
                if (!instance.isOpen())
                {
                    instance.initPort();
                }
                return instance;
            }
        }

        public override String getPrinterName()
        {
            return "";
        }

        public override String getPrinterDescription()
        {
            return null;
        }

        public override void reset()
        {
        }

        public override void printImage(String imagePath)
        {
        }

        public override void printBarCode(String sType, String sCode)
        {
        }

        public override void beginLine(int iTextSize)
        {
        }

        public override void printText(int iSize, int iStyle, String sText)
        {
            
            // ASCII encoding turns characters outside 0 to 127 into a question mark; size and
            // style are ignored.
            m_CommOutputPrinter.write(Encoding.GetEncoding("ascii").GetBytes(sText));
            m_CommOutputPrinter.write(EpsonPrinterCommpand.LF);
        }

        public override void endLine()
        {
           
            m_CommOutputPrinter.flush();
        }

        public override void printCutPartial()
        {
           
            m_CommOutputPrinter.flush(); 
        }

        public override void openDrawer()
        {
          
            m_CommOutputPrinter.flush();
        }

        public override void printTest()
        {
            // Four sizes by four styles give 16 identical lines, since beginLine and printText
            // ignore both values; the device is closed afterwards.
            for (int size = 0; size < 4; size++)
            {
                beginLine(size);
                for (int style = 0; style < 4; style++)
                {
                    printText(0, style, "0123456789abcdefghABCDEFGH");
                    endLine();
                }
            }
            printCutPartial();
            close();
        }

        public override void close()
        {
            if (isOpen())
            {
                m_CommOutputPrinter.flush();
                m_CommOutputPrinter.close();
            }
        }

        public Boolean isOpen()
        {
            return m_CommOutputPrinter.isOpen();
        }
        public static String getResource(String pResourceKey)
        {
            return resources.GetString(pResourceKey);
        } 
    }// end of calss TextPrinter
} // end of namespace PrintModule
