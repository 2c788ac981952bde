/*
 * Defines the abstract printer contract: size, style and alignment codes, the names of two barcode
 * types, one static printer name shared by every subclass, and abstract operations for text lines,
 * barcodes, images, cutting, the cash drawer, a test print and closing.
 */
using System;

namespace PrintModule
{
    public abstract class BasicPrinter
    {
        // Size:
        public const int SIZE_0 = 0;
        public const int SIZE_1 = 1;
        public const int SIZE_2 = 2;
        public const int SIZE_3 = 3;

        // Style:
        public const int STYLE_PLAIN = 0;
        public const int STYLE_BOLD = 1;
        public const int STYLE_UNDERLINE = 2;

        // Align:
        public const int ALIGN_LEFT = 0;
        public const int ALIGN_RIGHT = 1;
        public const int ALIGN_CENTER = 2;

        // Bar
        public const String BARCODE_EAN13 = "EAN13";
        public const String BARCODE_CODE39 = "CODE39";

        /// <summary>
        /// Static, so one value is shared by all printers; GeneralPrinter.printCutPartial reads it
        /// as the Windows printer to print to.
        /// </summary>
        public static string printerName;

        public abstract String getPrinterName();
        public abstract String getPrinterDescription();
        public abstract void reset();
        public abstract void printImage(String imagePath);
        public abstract void printBarCode(String sType, String sCode);
        public abstract void beginLine(int iTextSize);
        public abstract void printText(int iSize, int iStyle, String sText);
        public abstract void endLine();
        public abstract void printCutPartial();
        public abstract void openDrawer();
        public abstract void printTest();
        public abstract void close();
    }
}
