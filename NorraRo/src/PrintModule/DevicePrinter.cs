/*
 * Turns message tables into calls on one printer object, which is chosen when the DevicePrinter is
 * built. The first constructor parses a spec such as "FILE,name", "IMAGE" or "TEXT", stores the
 * target name in the static BasicPrinter.printerName and then takes the matching Instance. The
 * second constructor does the same for the screen case, using a list of contents. send reads
 * MESSAGETYPE and routes text, barcode, line, cut and drawer messages to printerInstance, padding
 * text through Utils first.
 */
using System;

using System.Drawing.Printing;
using System.Collections;




namespace PrintModule
{
    public class DevicePrinter : OutDevice
	{
        /// <summary>
        /// Set only for the FILE, IMAGE and TEXT specs or by the screen constructor. send and close
        /// use it without a null check, so a spec must start with one of those words.
        /// </summary>
        private BasicPrinter printerInstance;
        private String DeviceName = "";

        public DevicePrinter(String pPrinterName)
        {
            if (printerInstance == null && pPrinterName != null)
            {
                // The first comma-separated field picks the printer kind and the second, if
                // present, names the target. "TEXT" alone gives a one-element array and falls back
                // to the default name.
                String[] printer = pPrinterName.Split(",".ToCharArray());

                if ("FILE".Equals(printer[0]))
                {
                    if (printer.Length > 1 && printer[1] != null)
                        BasicPrinter.printerName = printer[1];
                    else
                        BasicPrinter.printerName = "\\\\.\\COM2";
                    printerInstance = EpsonPrinter.Instance;

                }
                else if ("IMAGE".Equals(printer[0]))
                {
                    if (printer.Length > 1 && printer[1] != null)
                        BasicPrinter.printerName = printer[1];
                    else
                    {
                        // With no name given, the printer is the system default, read from a fresh
                        // PrintDocument's settings.
                        PrintDocument pd = new PrintDocument();
                        BasicPrinter.printerName = pd.PrinterSettings.PrinterName;
                    }
                    printerInstance = GeneralPrinter.Instance;

                }
                else if ("TEXT".Equals(printer[0]))
                {
                    if (printer.Length > 1 && printer[1] != null)
                        BasicPrinter.printerName = printer[1];
                    else
                        BasicPrinter.printerName = "\\\\.\\COM2";
                    printerInstance = TextPrinter.Instance;

                }
            }
        }

        public DevicePrinter(String pPrinterName, ArrayList pArrayList)
        {
            if (printerInstance == null && pPrinterName != null)
            {

                DeviceName = "SCREEN";

                // printerName and Contents are static, so these values are shared by every
                // DevicePrinter and replace whatever an earlier constructor stored.
                BasicPrinter.printerName = DeviceName;

                
                ScreenPrinter.Contents = pArrayList;
                printerInstance = ScreenPrinter.Instance;
            }
        }



        #region OutDevice Members

        public void send(Hashtable message, Hashtable attributes)
        {
            // Numeric keys go through Convert.ToInt32, which turns a missing (null) entry into 0.
            // An absent TEXTLENGTH therefore prints the text unpadded, and an absent TEXTALIGN
            // aligns it left. A MESSAGETYPE outside the listed values does nothing.
            String MESSAGETYPE = (String)message["MESSAGETYPE"];

            if ("image".Equals(MESSAGETYPE))
            {
                printImage();
            }
            else if ("barcode".Equals(MESSAGETYPE))
            {
                printBarCode((string)message["BARCODETYPE"], (string)message["TEXT"]);
            }
            else if ("text".Equals(MESSAGETYPE))
            {
                printText(Convert.ToInt32(message["TEXTSIZE"]), Convert.ToInt32(message["TEXTLENGTH"]), Convert.ToInt32(message["TEXTSTYLE"]), (string)message["TEXT"], Convert.ToInt32(message["TEXTALIGN"]));
            }
            else if ("line".Equals(MESSAGETYPE))
            {
                // LINETYPE must be the string "1" to begin a line of LINESIZE. A boxed integer 1
                // is not equal to "1", so it ends the line instead.
                if ("1".Equals(message["LINETYPE"]))
                    printerInstance.beginLine(Convert.ToInt32(message["LINESIZE"]));
                else
                    printerInstance.endLine();
            }
            else if ("cut".Equals(MESSAGETYPE))
            {
                printerInstance.printCutPartial();
            }
            else if ("ticket".Equals(MESSAGETYPE))
            {
            }
            else if ("opendrawer".Equals(MESSAGETYPE))
            {
                executeOpenDrawer();
            }
        }



        #endregion

        private void printText(int m_iTextSize, int m_iTextLength, int m_iTextStyle, string m_sText, int m_iTextAlign)
        {
            // A positive length pads or cuts the text to that width before printing: align 1 is
            // right, 2 is center, and anything else is left. Example: length 10, align 2 and
            // "ABCD" give three spaces, ABCD, three spaces.
            if (m_iTextLength > 0)
            {

                switch ((int)m_iTextAlign)
                {

                    case 1: // right
                        printerInstance.printText(m_iTextSize, m_iTextStyle, Utils.alignRight(m_sText, m_iTextLength));
                        break;
                    case 2: // center
                        printerInstance.printText(m_iTextSize, m_iTextStyle, Utils.alignCenter(m_sText, m_iTextLength));
                        break;
                    default:
                        printerInstance.printText(m_iTextSize, m_iTextStyle, Utils.alignLeft(m_sText, m_iTextLength));
                        break;
                }

            }
            else
                printerInstance.printText(m_iTextSize, m_iTextStyle, m_sText);
            m_sText=null;   
        }

        private void printBarCode(string m_sBCType, string m_sText)
        {

            // A null or empty barcode type falls back to EAN13.
            printerInstance.printBarCode((m_sBCType == null || "".Equals(m_sBCType)) ? "EAN13" : m_sBCType, m_sText);
            m_sText=null;
        }

        private void executeOpenDrawer()
        {
            printerInstance.openDrawer();
        }

        private void printImage()
        {
        }

        public void close()
        {
            printerInstance.close();
 
        }
	}//end class DevicePrinter
}//end namespace PrintModule
