namespace PrintModule
{
    /// <summary>
    /// Holds the print settings of one report. The setters store values as given, with no range or
    /// null checks, so the path, printer type and copy count must be valid before use.
    /// </summary>
    public class ReportTemplate
    {
        // usage: "Template/label 1.xml"
        private string templateFilePath;

        // usage: 1:Receipt Printer, 2:Laser Printer
        private string printerType;

        // usage: name of the reportPrinter
        private string reportPrinterName;
        // usage: print copies of the report. eg:3 copies
        private int reportPrintCopies;

        public string TemplateFilePath
        {
            get { return templateFilePath; }
            set { templateFilePath = value; }
        }

        public string PrinterType
        {
            get { return printerType; }
            set { printerType = value; }
        }

        public string ReportPrinterName
        {
            get { return reportPrinterName; }
            set { reportPrinterName = value; }
        }

        public int ReportPrintCopies
        {
            get { return reportPrintCopies; }
            set { reportPrintCopies = value; }
        }
    }
}
