/*
 * Collects ticket content in a static GeneralDevice and prints it through System.Drawing.Printing
 * on demand. Line, text and barcode calls go straight to the current device. printCutPartial then
 * builds a PrintDocument for BasicPrinter.printerName, whose page handler draws the device, and
 * starts a fresh device afterwards. close clears the device, and the Instance getter creates a new
 * one, so callers should get Instance again after close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace PrintModule
{
    public class GeneralPrinter : BasicPrinter
    {
        /// <summary>
        /// Static, so all content written through the single instance builds one ticket until it is
        /// printed or reset.
        /// </summary>
        private static GeneralDevice m_ticketcurrent;

        private static readonly GeneralPrinter instance = new GeneralPrinter();
        /// <summary>
        /// An explicit static constructor, even an empty one, makes the C# runtime create instance
        /// no earlier than the first use of the class.
        /// </summary>
        static GeneralPrinter()
        {
           
        }
        private GeneralPrinter()
        {
            init();
        }
        public static GeneralPrinter Instance
        {
            get
            {
                // Runs on every access so a device cleared by close is created again before the
                // caller uses it.
                init();
                return instance;
            }
        }
        private static void init()
        {
            if (m_ticketcurrent == null)
            {
                m_ticketcurrent = new GeneralDevice();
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
            // Drops anything buffered so far by swapping in an empty device.
            m_ticketcurrent = new GeneralDevice();
        }

        public override void printImage(String imagePath)
        {
        }

        public override void printBarCode(String sType, String sCode)
        {
            m_ticketcurrent.printBarCode(sType, sCode);
        }

        public override void beginLine(int iTextSize)
        {
            m_ticketcurrent.beginLine(iTextSize);
        }

        public override void printText(int iSize, int iStyle, String sText)
        {
            m_ticketcurrent.printText(iSize, iStyle, sText);
        }

        public override void endLine()
        {
            m_ticketcurrent.endLine();
        }

        /// <summary>
        /// PrintPage handler: works in pixels and scales 0.8 horizontally and 1.15 vertically
        /// before the device draws itself from the page origin.
        /// </summary>
        private void Package_Printer(object sender, PrintPageEventArgs e)
        {
            e.Graphics.PageUnit = GraphicsUnit.Pixel;
            e.Graphics.ScaleTransform(0.8f, 1.15f);
            m_ticketcurrent.draw(e.Graphics, 0, 0, 350);
        }


        public override void printCutPartial()
        {
            PrintDocument pd = new PrintDocument();
            pd.PrinterSettings.PrinterName = printerName;
            pd.DefaultPageSettings = new PageSettings();
            // StandardPrintController prints without the status dialog that WinForms shows by
            // default.
            pd.PrintController = new StandardPrintController();
            pd.PrintPage += new PrintPageEventHandler(this.Package_Printer);

            try
            {
                pd.Print();
                pd.Dispose();
            }
            catch (System.Exception ex) 
            {
                MessageBox.Show(ex.Message);
            }
            m_ticketcurrent = new GeneralDevice();
        }

   
        public override void openDrawer()
        {
        }

        public override void printTest()
        {
            // Prints four lines at text sizes 0 to 3; for each, the sample string is printed with
            // style values 0 to 3 and the line is ended after each string. It then prints and
            // closes, so the device is null until Instance is read again.
            for (int i = 0; i < 4; i++)
            {
                beginLine(i);
                for (int j = 0; j < 4; j++)
                {
                    printText(SIZE_0, j, "0123456789abcdefghABCDEFGH");
                    endLine();
                }
            }
            printCutPartial();

            close();
        }

        public override void close()
        {
            if (m_ticketcurrent != null)
            {
                m_ticketcurrent = null;
            }
        }

    }
}
