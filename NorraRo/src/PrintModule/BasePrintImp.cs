/*
 * Loads a configured report's data with SQL, merges each of its NVelocity templates into XML
 * markup, and turns that markup into messages for drawer, display, printer or fiscal devices. The
 * printReport overloads store ORDERID and INVOICEID in htParaValues and start a worker thread
 * unless one is already running. The worker fills listDTTicket through preData for every
 * ReportData key, then calls printto once per copy of each ReportTemplate. printto walks the
 * merged XML and hands each tag to startElement and endElement, which act as a state machine on
 * m_iOutputType. Those two methods and printto's text branch share htMessage, which carries the
 * current element's fields to the device.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Threading;
using System.Windows.Forms;
using System.Data;

using Commons.Collections;
using NVelocity.App;
using NVelocity;
using NVelocity.Context;

namespace PrintModule
{
    public class BasePrintImp
    {
        // Output modes of a template section (m_iOutputType), and text alignments as BasicPrinter
        // numbers them.
        protected const int TICKET_DRAWER = 0, TICKET_DISPLAY = 1, TICKET_PRINTER = 2, TICKET_FISCALPRINTER = 3;
        protected const int ALIGN_LEFT = BasicPrinter.ALIGN_LEFT, ALIGN_RIGHT = BasicPrinter.ALIGN_RIGHT, ALIGN_CENTER = BasicPrinter.ALIGN_CENTER;

        protected CommonBase.ClientSession cnnSession;


        /// <summary>
        /// Fields of the element being processed, handed to a device's send; filled by
        /// startElement, given its TEXT entry by printto's text branch, and sent and cleared by
        /// endElement.
        /// </summary>
        protected Hashtable htMessage = new Hashtable();
        protected XmlTextReader reader;
        protected XmlTextReader headerReader;
        protected OutDevice outDevice;
        private ArrayList m_contents;
        private string currReportName;
        /// <summary>
        /// True while a print thread runs; printReport ignores any request made during that time.
        /// </summary>
        private bool printingLock = false;

        protected string m_sText;
        protected string m_sBCType;
        protected int m_iTextAlign; 
        protected int m_iTextLength; 
        protected int m_iTextStyle;
        protected int m_iTextSize;
        protected string m_sVisorLine;
        protected double m_dValue1;
        protected double m_dValue2;
        /// <summary>
        /// Current template section: 0 outside any section; startElement sets 1, 2 or 3 on display,
        /// ticket or fiscalreceipt, and endElement sets 0 again on the closing tag.
        /// </summary>
        public int m_iOutputType;
        public string TableId;
        public int InvoiceId;
        protected string m_Additional1 = "";
        protected string m_Additional2 = "";

        public VelocityEngine velocity;
        public Template template;

        /// <summary>
        /// One data table per ReportData key of the current report, rebuilt at the start of every
        /// print thread and shared by all of its templates.
        /// </summary>
        protected List<TicketDataTable> listDTTicket = new List<TicketDataTable>();
        /// <summary>
        /// Parameter names of the ReportData being loaded; the name at position i fills the
        /// placeholder ((i)) in its SQL.
        /// </summary>
        protected List<string> listParas = new List<string>();
        

        /// <summary>
        /// Parameter values keyed by name, looked up by preData; the printReport overloads put
        /// ORDERID and INVOICEID here.
        /// </summary>
        public Hashtable htParaValues = new Hashtable();

        public BasePrintImp()
        {
            m_iOutputType = 0;

            velocity = new VelocityEngine();
            ExtendedProperties props = new ExtendedProperties();
            // Template paths given to GetTemplate are resolved against the Printer folder under
            // the process's current working directory.
            props.SetProperty("file.resource.loader.path", System.Environment.CurrentDirectory + "\\Printer\\");
            velocity.Init(props);

            m_Additional1 = "";
            m_Additional2 = "";
        }
        //2007-11-20添加传入参数作为Sql查询条件
        public DataTable preData(ReportData pRD)
        {
            String strSql = "";
            // Example: PreParas "ORDERID,INVOICEID" with ORDERID 12 and INVOICEID 7 turns
            // "id=((0)) and inv=((1))" into "id=12 and inv=7". The closing "))" keeps ((1)) from
            // matching inside ((10)).
            listParas.Clear();
            listParas.AddRange(pRD.PreParas.Split(','));
            // CRLF pairs become spaces, so SQL written over several lines in the configuration
            // runs as a single line.
            strSql = pRD.PreSql.Replace("\r\n", " ");
            for (int i = 0; i < listParas.Count; i++)
            {
                // Backslashes and single quotes in each value are doubled before insertion. A
                // listed name with no entry in htParaValues gives null, and calling ToString on it
                // throws NullReferenceException.
                strSql = strSql.Replace("((" + i + "))", Convert.ToString(htParaValues[listParas[i]].ToString()).Replace("\\", "\\\\").Replace("'", "''"));
            }
            DataTable tempDataSet = CommonBase.GlobalLib.getDataTable(strSql);
            return tempDataSet;
        }

        //在后台打印小票是使用
        public void printReport(string pReportName, int pOrderId, CommonBase.ClientSession pclientSession)
        {
            cnnSession = pclientSession;
            // Hashtable.Add throws on a key that is already present, so the old value is removed
            // first; Remove does nothing when the key is absent.
            htParaValues.Remove("ORDERID");
            htParaValues.Add("ORDERID", pOrderId);
            printReport(pReportName, pclientSession);
        }
        public void printReport(string pReportName, int pOrderId, int pInvoiceId, CommonBase.ClientSession pclientSession)
        {
            cnnSession = pclientSession;
            htParaValues.Remove("ORDERID");
            htParaValues.Add("ORDERID", pOrderId);
            htParaValues.Remove("INVOICEID");
            htParaValues.Add("INVOICEID", pInvoiceId);
            printReport(pReportName, pclientSession);
        }
        /// <summary>
        /// Records the session and starts printReportThread in the background; while printingLock
        /// is set, the request is dropped with no message.
        /// </summary>
        public virtual void printReport(string pReportName, CommonBase.ClientSession pclientSession)
        {
            cnnSession = pclientSession;
            if (!printingLock)
            {
                printingLock = true;
                currReportName = pReportName;
                Thread thread = new Thread(new ThreadStart(printReportThread));
                thread.Start();
            }
        }

        private void printReportThread()
        {
            printingLock = true;
            try
            {
            //2007-11-26 添加打印份数
            cnnSession.PrintingCopy = -1;
            listDTTicket.Clear();

            ReportConfig RCFG = new ReportConfig(currReportName);

            // All data sections are loaded before any template is printed, so every template sees
            // every table.
            foreach (string s in RCFG.Config.Keys)
            {
                if (s.StartsWith("ReportData"))
                {
                    ReportData tempRD = (ReportData)RCFG.Config[s];
                    listDTTicket.Add(new TicketDataTable(preData(tempRD), s));
                }
            }
            foreach (string s in RCFG.Config.Keys)
            {
                if (s.StartsWith("ReportTemplate"))
                {
                    ReportTemplate tempRT = (ReportTemplate)RCFG.Config[s];

                    //在程序开始时就读取了模板文件 这里改成每次都读取 可以动态改变打印模板
                    template = velocity.GetTemplate(tempRT.TemplateFilePath);
                    
                    for (int i = 0; i < tempRT.ReportPrintCopies; i++)
                    {
                        cnnSession.PrintingCopy += 1;
                        // The printer argument is "type,name", built from the template's
                        // PrinterType and ReportPrinterName, and it is passed on to
                        // PrinterFactory.getDevice.
                        printto(tempRT.PrinterType + "," + tempRT.ReportPrinterName ,this.currReportName, this.listDTTicket);
                    }
                }
            }
            }
            catch (Exception ex)
            {
                // Any failure in loading or printing ends the whole report and shows a message box
                // from the worker thread; the finally block then clears the lock so a later
                // request can run.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                printingLock = false;
            }
        }

        public void printheader()
        { }

        protected virtual void pushVar(VelocityContext pContext)
        {}

        public virtual void printto(string pPrinterName, string pReportName, List<TicketDataTable> pListDTTicket)
        {
            try
            {
                VelocityContext context = new VelocityContext();
               
                // The list is sorted in place with NameComparer, so the index in each ticketN
                // context name follows that order and not the configuration's key order.
                pListDTTicket.Sort(new NameComparer());
                
                for (int i = 0; i < pListDTTicket.Count; i++)
                {
                    context.Put("ticket"+i, pListDTTicket[i]);

                    TicketLine tempContext = null;
                    context.Put("ticketline" + i, tempContext);
                }
                // The "F" format gives the current culture's full date and long time pattern.
                context.Put("printdate", String.Format("{0:F}", DateTime.Now));
                context.Put("mysession", cnnSession);

                context.Put("additional1", m_Additional1);
                context.Put("additional2", m_Additional2);
                	
                // Runs after the built-in entries, so a subclass override can add variables or
                // replace them under the same keys.
                pushVar(context);

                StringWriter writer = new StringWriter();
                template.Merge(context, writer);

                // The merged output is read as XML. Element starts and ends go to startElement and
                // endElement, and a non-empty text node is stored as htMessage["TEXT"] for the
                // next endElement to send.
                reader = new XmlTextReader(new StringReader(writer.GetStringBuilder().ToString()));
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            // MoveToAttribute moves the reader onto each attribute. The next Read
                            // still moves on to the node after the element.
                            Hashtable atts = new Hashtable();
                            string uri = reader.NamespaceURI;
                            string name = reader.Name;
                            if (reader.HasAttributes)
                            {
                                for (int i = 0; i < reader.AttributeCount; i++)
                                {
                                    reader.MoveToAttribute(i);
                                    atts.Add(reader.Name, reader.Value);
                                }                                
                            }
                            this.startElement(uri, name, name, atts, pPrinterName);
                            break;
                        case XmlNodeType.Text:
                            if (reader.Value.Length > 0)
                            {
                                htMessage["TEXT"] = reader.Value;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            uri = reader.NamespaceURI;
                            name = reader.Name;
                            this.endElement(uri, name, name);
                            break;
                        case XmlNodeType.Attribute:
                            break;

                    }
                }

                reader.Close();
                writer.Close();

                // outDevice is set only by startElement in mode 2, so it is non-null here only
                // when the template had a ticket section; it is closed once after the whole
                // template.
                if (outDevice != null)
                {
                    outDevice.close();
                }
            }
            catch (IOException iOE)
            {
                // Only IOException is wrapped; other exceptions pass through to
                // printReportThread's handler.
                throw new IOException(
                    "Error in read printer template, contact with administrador.",
                    iOE
                );
            }
        }
        /// <summary>
        /// Outside any section, opendrawer is sent at once to device type 0, and ticket, display
        /// and fiscalreceipt switch the mode. The section's own opening tag is handled here in mode
        /// 0, so it sends nothing itself.
        /// </summary>
        public virtual void startElement(string uri, string localName,
                string qName, Hashtable attributes, string pPrinterName)
        {
            switch (m_iOutputType)
            {
                case 0:
                    if ("opendrawer".Equals(qName))
                    {
                        this.htMessage.Clear();
                        this.htMessage.Add("MESSAGETYPE", qName);
                        PrinterFactory.getDevice(m_iOutputType, pPrinterName).send(
                            htMessage,
                            null
                        );
                    }
                    else if ("play".Equals(qName))
                    {
                        m_sText = "";
                    }
                    else if ("ticket".Equals(qName))
                    {
                        m_iOutputType = 2;
                    }
                    else if ("display".Equals(qName))
                    {
                        m_iOutputType = 1;
                    }
                    else if ("fiscalreceipt".Equals(qName))
                    {
                        m_iOutputType = 3;
                    }
                    else if ("fiscalzreport".Equals(qName))
                    {
                    }
                    else if ("fiscalxreport".Equals(qName))
                    {
                    }
                    break;
                case 2:
                    // In ticket mode each element fetches the device again and starts a fresh
                    // message named after the element. endElement sends that message when the
                    // element closes.
                    this.outDevice = PrinterFactory.getDevice(m_iOutputType, pPrinterName);
                    htMessage.Clear();
                    htMessage.Add("MESSAGETYPE", qName);
                    if ("image".Equals(qName))
                    {
                        m_sText = "";
                    }
                    else if ("barcode".Equals(qName))
                    {
                        m_sText = "";
                        // A barcode element without a type attribute throws NullReferenceException
                        // here.
                        m_sBCType = attributes["type"].ToString();
                        htMessage.Add("BARCODETYPE", m_sBCType);
                    }
                    else if ("line".Equals(qName))
                    {
                        int iLineSize = 1;
                        if (attributes["size"] != null)
                        {
                            // A size that is not a number falls back to 0 through parseInt, not to
                            // the default of 1.
                            iLineSize = this.parseInt(attributes["size"].ToString());
                        }
                        htMessage.Add("LINESIZE", iLineSize);
                        htMessage.Add("LINETYPE", "1");
                        // A line element is sent at its start tag, with a fixed LINETYPE of "1".
                        outDevice.send(htMessage, null);
                    }
                    else if ("text".Equals(qName))
                    {
                        m_sText = "";
                        // Style bits: bold is 1 and underline is 2, so bold="true" with
                        // underline="true" gives 3. Any other value counts as false.
                        m_iTextStyle = ("true".Equals(attributes["bold"]) ?
                                1 : 0) | ("true".Equals(attributes["underline"]) ?
                                2 : 0);
                        m_iTextSize = 0x0000;
                        if (attributes["size"] != null)
                        {
                            // Unlike the other attributes, size goes through Convert.ToInt32, so a
                            // non-numeric value throws FormatException instead of using a default.
                            m_iTextSize = Convert.ToInt32(attributes["size"]);
                        }
                        String sAlign = "left";
                        if (attributes["align"] != null)
                        {
                            sAlign = attributes["align"].ToString();
                        }
                        // Alignment codes: right is 1, center is 2, and anything else, including a
                        // missing attribute, is 0.
                        if ("right".Equals(sAlign))
                        {
                            m_iTextAlign = 1;
                        }
                        else if ("center".Equals(sAlign))
                        {
                            m_iTextAlign = 2;
                        }
                        else
                        {
                            m_iTextAlign = 0;
                        }
                        if (attributes["length"] != null)
                        {
                            m_iTextLength = parseInt(attributes["length"].ToString(), 0);
                        }
                        else
                        {
                            m_iTextLength = 0;
                        }
                        htMessage.Add("TEXTSTYLE", m_iTextStyle);
                        htMessage.Add("TEXTSIZE", m_iTextSize);
                        htMessage.Add("TEXTALIGN", m_iTextAlign);
                        htMessage.Add("TEXTLENGTH", m_iTextLength);
                    }
                    break;
                // Display mode only resets the line and text buffers and the alignment; it sends
                // nothing to a device.
                case 1:
                    if ("line1".Equals(qName))
                    {
                        m_sVisorLine = "";
                    }
                    else if ("line2".Equals(qName))
                    {
                        m_sVisorLine = "";
                    }
                    else if ("text".Equals(qName))
                    {
                        m_sText = "";
                        String sAlign = "left";
                        if (attributes["align"] != null)
                        {
                            sAlign = attributes["align"].ToString();
                        }
                        if ("right".Equals(sAlign))
                        {
                            m_iTextAlign = 1;
                        }
                        else if ("center".Equals(sAlign))
                        {
                            m_iTextAlign = 2;
                        }
                        else
                        {
                            m_iTextAlign = 0;
                        }
                        if (attributes["length"] != null)
                        {
                            m_iTextLength = parseInt(attributes["length"].ToString());
                        }
                        else
                        {
                            m_iTextLength = 0;
                        }
                    }
                    break;
                case 3:
                    if ("line".Equals(qName))
                    {
                        m_sText = "";
                        // A line without a price attribute throws NullReferenceException. A units
                        // value that is not a number gives 1.0 and a bad price gives 0.0.
                        m_dValue1 = parseDouble(attributes["price"].ToString());
                        m_dValue2 = parseDouble(attributes["units"].ToString(), 1.0);
                    }
                    else if ("message".Equals(qName))
                    {
                        m_sText = "";
                    }
                    else if ("total".Equals(qName))
                    {
                        m_sText = "";
                        m_dValue1 = parseDouble(attributes["paid"].ToString());
                    }
                    break;
            }
        }

        /// <summary>
        /// In ticket mode each closing tag, other than the ticket tag, sends the message gathered
        /// since its start under the closing element's name and then clears it. Closing ticket,
        /// display or fiscalreceipt returns to mode 0.
        /// </summary>
        public virtual void endElement(string uri, string localName, string qName)
        {
            switch (m_iOutputType)
            {
                case 0:
                    break;
                case 2:
                    if ("ticket".Equals(qName))
                    {
                        m_iOutputType = (0);
                    }
                    else
                    {
                        // Removed before the Add so that Hashtable.Add does not throw on the
                        // existing key.
                        if (htMessage["MESSAGETYPE"] != null)
                        {
                            htMessage.Remove("MESSAGETYPE");
                        }
                        htMessage.Add("MESSAGETYPE", qName);
                        outDevice.send(htMessage, null);
                        htMessage.Clear();
                    }
                    break;
                case 1:
                    if ("display".Equals(qName))
                    {
                        m_iOutputType = 0;
                    }
                    break;
                case 3:
                    if ("fiscalreceipt".Equals(qName))
                    {
                        m_iOutputType = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Text is collected only after an element has set m_sText to a string; while it is still
        /// null, nothing is appended.
        /// </summary>
        public void characters(char[] ch, int start, int length)
        {
            if (m_sText != null)
            {
                m_sText += new string(ch, start, length);
            }
        }

        /// <summary>
        /// short.Parse limits results to -32768..32767. A value outside that range throws
        /// OverflowException and null throws ArgumentNullException; only FormatException gives the
        /// default.
        /// </summary>
        protected int parseInt(String sValue, int iDefault)
        {
            try
            {
                return short.Parse(sValue);
            }
            catch (FormatException)
            {
                return iDefault;
            }
        }

        public int parseInt(String sValue)
        {
            return this.parseInt(sValue, 0);
        }

        protected double parseDouble(String sValue, double ddefault)
        {
            try
            {
                // Parsing uses the current culture, so the decimal separator in template
                // attributes must match it.
                return double.Parse(sValue);
            }
            catch (FormatException)
            {
                return ddefault;
            }
        }

        protected double parseDouble(String sValue)
        {
            return this.parseDouble(sValue, 0.0);
        }

        /// <summary>
        /// Returns sDefault when sValue is null or empty, and sValue otherwise.
        /// </summary>
        private String readString(String sValue, String sDefault)
        {
            if (sValue == null || sValue.Equals(""))
            {
                return sDefault;
            }
            else
            {
                return sValue;
            }
        }		
    }
}
