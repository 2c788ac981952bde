using System.Collections;

namespace PrintModule
{
    /// <summary>
    /// Picks the output device for a template section: type 3 (fiscalreceipt) goes to the fiscal
    /// device, every other type to the printer named "KIND,target" (FILE, IMAGE or TEXT), or to the
    /// screen when a content list is given.
    /// </summary>
    public class PrinterFactory
    {
        public static OutDevice getDevice(int pType, string pPrinterName)
        {
            if (pType == 3) return new DeviceFiscal();
            return new DevicePrinter(pPrinterName);
        }

        public static OutDevice getDevice(int pType, string pPrinterName, ArrayList pContents)
        {
            if (pType == 3) return new DeviceFiscal();
            return new DevicePrinter(pPrinterName, pContents);
        }
    }
}
