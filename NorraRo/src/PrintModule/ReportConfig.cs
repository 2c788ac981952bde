/*
 * Loads one report's print settings from the Report.config XML file in the Printer folder under
 * the working directory and holds them in a Hashtable keyed by entry name. The constructor has
 * XmlOperator read the named report's node into a table of per-entry attribute tables. It then
 * turns keys starting with "ReportTemplate" into ReportTemplate objects and keys starting with
 * "ReportData" into ReportData objects, and ignores all other keys. The getters look an entry up
 * by key and cast it back.
 */
using System;
using System.Collections;

namespace PrintModule
{
    public class ReportConfig
    {
        private string filePath = System.Environment.CurrentDirectory + "\\" + "Printer" + "\\" + "Report.config";
        private string configNode = "ReportConfig";

        public Hashtable Config
        {
            get { return config; }
            set { config = value; }
        }

        private Hashtable config = new Hashtable();

        private XmlOperator xmlOperator;

        public ReportConfig(string pReportName)
        {
            xmlOperator = new XmlOperator(filePath);
            System.Collections.Hashtable ht = new System.Collections.Hashtable();

            xmlOperator.GetXmlReader(ht, configNode, pReportName);

            foreach(string s in ht.Keys)
            {
                Hashtable ht1 = new Hashtable();
                ht1 = (Hashtable)ht[s];

                if (s.StartsWith("ReportTemplate"))
                {
                    ReportTemplate rt = new ReportTemplate();
                    rt.PrinterType = Convert.ToString(ht1["PrinterType"]);
                    // Convert.ToInt32 gives 0 when PrintCopy is absent (null) and throws
                    // FormatException for non-numeric text.
                    rt.ReportPrintCopies = Convert.ToInt32(ht1["PrintCopy"]);
                    rt.ReportPrinterName = Convert.ToString(ht1["PrinterName"]);
                    rt.TemplateFilePath = Convert.ToString(ht1["innertext"]);
                    config.Add(s, rt);
                }
                else if (s.StartsWith("ReportData"))
                {
                    ReportData rd = new ReportData();
                    rd.PreParas = Convert.ToString(ht1["SqlParas"]);
                    rd.PreSql = Convert.ToString(ht1["innertext"]);
                    config.Add(s, rd);

                }

            }

        }

        public ReportTemplate getReportTemplate(string pKey)
        {
            // A missing key yields null; a key holding the other entry type throws
            // InvalidCastException.
            return (ReportTemplate)config[pKey];
        }

        public ReportData getReportData(string pKey)
        {
            return (ReportData)config[pKey];
        }



    }

   
}
