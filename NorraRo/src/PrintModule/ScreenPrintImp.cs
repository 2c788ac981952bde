/*
 * Renders a configured report into printer commands. printReport loads a ReportConfig and turns
 * each ReportData entry into a TicketDataTable held in listDTTicket. It then merges an NVelocity
 * template for each ReportTemplate entry, once per configured copy. printto reads the merged text
 * as XML, passing element starts and ends to startElement and endElement, while text nodes land in
 * the shared htMessage table. Those two methods form a state machine on m_iOutputType that builds
 * one htMessage per element and sends it to a device from PrinterFactory; m_contents is handed to
 * every device requested.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using CommonBase;
using System.IO;
using PrintModule;

namespace PrintModule
{
    public class ScreenPrintImp : BasePrintImp
    {
        /// <summary>
        /// Contents forwarded to PrinterFactory.getDevice for each device; only the three-argument
        /// printReport assigns it, so other calls reuse whatever was last stored (null on a fresh
        /// instance).
        /// </summary>
        ArrayList m_contents;

        public void printReport(String pReportName, ArrayList pArrayList, ClientSession pclientSession)
        {
            // Stored before delegating so every device requested during this report receives these
            // contents.
            m_contents = pArrayList;
            printReport(pReportName, pclientSession);

            
        }
        public override void printReport(String pReportName, ClientSession pclientSession)
        {
            cnnSession = pclientSession;
            // Starts at -1 because each copy increments it before printing, so the first copy sees
            // 0; with ReportPrintCopies of 3 the template sees 0, 1 and 2.
            cnnSession.PrintingCopy = -1;
            // listDTTicket is an inherited field; clearing it keeps tables from an earlier report
            // out of this one.
            listDTTicket.Clear();
            ReportConfig reportConfig = new ReportConfig(pReportName);
            //Configuring ReportData
            ReportData reportData;
            // Only keys beginning with ReportData are data sources; each becomes a TicketDataTable
            // whose SortKey is the config key itself.
            foreach (String dataName in reportConfig.Config.Keys)
            {
                if (dataName.StartsWith("ReportData"))
                {
                    reportData = (ReportData)reportConfig.Config[dataName];
                    DataTable dtTicket = preData(reportData);
                    listDTTicket.Add(new TicketDataTable(dtTicket, dataName));
                }
            }
            //Configuring ReportTemplate
            ReportTemplate reportTemplate;
            // A second pass over the same keys, so every data table exists before any template
            // prints; each ReportTemplate key replaces the shared template field.
            foreach (String templateName in reportConfig.Config.Keys)
            {
                if (templateName.StartsWith("ReportTemplate"))
                {
                    reportTemplate = (ReportTemplate)reportConfig.Config[templateName];
                    template = velocity.GetTemplate(reportTemplate.TemplateFilePath);
                  
                    for (int i = 0; i < reportTemplate.ReportPrintCopies; i++)
                    {
                        cnnSession.PrintingCopy = cnnSession.PrintingCopy+1;
                        // The printer argument is the type and printer name joined by a comma,
                        // e.g. type T and name P give "T,P"; every copy reuses the same
                        // listDTTicket.
                        printto(reportTemplate.PrinterType + "," + reportTemplate.ReportPrinterName, pReportName, listDTTicket);
                    }
                }
            }
        }

        /// <summary>
        /// Merges the current template with the ticket tables and session, walks the resulting XML
        /// and dispatches each node, then closes the reader, writer and any ticket device.
        /// </summary>
        public override void printto(string pPrinterName, String pReportName, List<TicketDataTable> pListDTTicket)
        {
            try
            {
                NVelocity.VelocityContext context = new NVelocity.VelocityContext();
                // The F format gives the full date and time pattern of the current culture.
                context.Put("printdate", string.Format("{0:F}", DateTime.Now));
                // Sorts the shared list in place with NameComparer, so the index in ticket0,
                // ticket1 and so on follows that order rather than config order, and later copies
                // see it already sorted.
                pListDTTicket.Sort(new NameComparer());
                for (int i = 0; i < pListDTTicket.Count; i++)
                {
                    // Templates reach tables by position: with two tables they see ticket0 and
                    // ticket1, each paired with a ticketlineN entry holding no line.
                    context.Put("ticket" + i, pListDTTicket[i]);
                    TicketLine tl = null;
                    context.Put("ticketline" + i, tl);
                }
                // The session, including its PrintingCopy counter, is visible to the template as
                // mysession.
                context.Put("mysession", cnnSession);
                context.Put("additional1", m_Additional1);
                context.Put("additional2", m_Additional2);
                // we can now execute this template like this...
                StringWriter writer = new StringWriter();

                // The merged output must be well-formed XML, since it is parsed next.
                template.Merge(context, writer);
                
                StringReader strReader = new StringReader(writer.GetStringBuilder().ToString());
                System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(strReader);
                // A null resolver keeps the reader from fetching external DTDs or entities
                // referenced by the template output.
                xmlReader.XmlResolver = null;
                reader = xmlReader;

                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element:

                            Hashtable epAttributes = new Hashtable();
                            String epUri = reader.NamespaceURI;
                            // Name includes any prefix and is passed as both localName and qName;
                            // the handlers compare against qName.
                            String epLocalName = reader.Name;

                            if (reader.HasAttributes)
                            {
                                for (int i = 0; i < reader.AttributeCount; i++)
                                {
                                    reader.MoveToAttribute(i);
                                    // Attribute names within one element are unique in well-formed
                                    // XML, so Hashtable.Add meets no duplicates here.
                                    epAttributes.Add(reader.Name, reader.Value);
                                }
                            }

                            this.startElement(epUri, epLocalName, epLocalName, epAttributes, pPrinterName);
                            break;
                        case System.Xml.XmlNodeType.Text:
                            if (reader.Value.Length > 0)
                            {
                                // Text joins the message being built for the current element and
                                // goes out with it at the end tag; Hashtable.Add throws if a TEXT
                                // entry is already present.
                                htMessage.Add("TEXT", reader.Value);
                            }
                            break;
                        case System.Xml.XmlNodeType.EndElement:
                            String etUri = reader.NamespaceURI;
                            String etLocalName = reader.Name;
                            this.endElement(etUri, etLocalName, etLocalName);
                            break;
                        case System.Xml.XmlNodeType.Attribute:
                            break;
                    }
                } // loop of xml reader
                reader.Close();
                writer.Close();
                // outDevice is assigned only by elements handled in ticket mode.
                if (outDevice != null)
                {
                    outDevice.close();
                }
            }
            catch (IOException e)
            {
                // Only IOException is wrapped; XML parse errors and other exceptions pass through
                // unchanged.
                throw new IOException("Error in read printer template, contact with administrador.", e);
            }
        }

        /// <summary>
        /// Called for each start tag; names not listed for the current mode are ignored, except in
        /// ticket mode, where any element requests a device and restarts the message.
        /// </summary>
        public override void startElement(String uri, String localName, String qName, Hashtable attributes, String pPrinterName)
        {
            // Elements act on the current output mode: drawer mode is the top level and switches
            // into ticket, display or fiscal mode, and endElement brings each mode back to
            // drawer mode.
            switch (m_iOutputType)
            {
                case TICKET_DRAWER:
                    if ("opendrawer".Equals(qName))
                    {
                        htMessage.Clear();
                        htMessage.Add("MESSAGETYPE", qName);
                        // Drawer opening is sent at once through a newly requested device, without
                        // waiting for the end tag.
                        PrinterFactory.getDevice(m_iOutputType, pPrinterName, m_contents).send(htMessage, null);
                    }
                    else if ("play".Equals(qName))
                    {
                        m_sText = "";
                    }
                    else if ("ticket".Equals(qName))
                    {
                        // The ticket tag itself only switches mode; its children are handled by
                        // the TICKET_PRINTER branch.
                        m_iOutputType = TICKET_PRINTER;
                    }
                    else if ("display".Equals(qName))
                    {
                        m_iOutputType = TICKET_DISPLAY;
                    }
                    else if ("fiscalreceipt".Equals(qName))
                    {
                        m_iOutputType = TICKET_FISCALPRINTER;
                    }
                    else if ("fiscalzreport".Equals(qName))
                    {
                    }
                    else if ("fiscalxreport".Equals(qName))
                    {
                    }
                    break;
                case TICKET_PRINTER:
                    // Each element inside a ticket requests a device and stores it in outDevice,
                    // which endElement sends to and printto closes.
                    outDevice = PrinterFactory.getDevice(m_iOutputType, pPrinterName, m_contents);

                    htMessage.Clear();
                    // Restarting the message per element keeps attributes of the previous element
                    // out of this one.
                    htMessage.Add("MESSAGETYPE",qName);
                    if ("image".Equals(qName))
                    {
                        m_sText = "";
                    }
                    else if ("barcode".Equals(qName))
                    {
                        m_sText = "";
                        // A barcode element needs a type attribute; without one, ToString is
                        // called on null.
                        m_sBCType = attributes["type"].ToString();
                        htMessage.Add("BARCODETYPE", m_sBCType);
                    }
                    else if ("line".Equals(qName))
                    {
                        // Line size defaults to 1, and this message is sent at the start tag
                        // rather than waiting for text.
                        int lineSize = 1;
                        if (attributes["size"] != null)
                        {
                            lineSize = parseInt(attributes["size"].ToString());
                        }
                        htMessage.Add("LINESIZE", lineSize);
                        htMessage.Add("LINETYPE", "1");
                        outDevice.send(htMessage, null);
                    }
                    else if ("text".Equals(qName))
                    {
                        m_sText = "";
                        // Style is a bit mask: bold sets 1 and underline sets 2, so both give 3;
                        // only the exact string true counts.
                        m_iTextStyle = ("true".Equals(attributes["bold"]) ? 1 : 0) | ("true".Equals(attributes["underline"]) ? 2 : 0);
                        m_iTextSize = 0;
                        if (attributes["size"] != null)
                        {
                             // Size uses Convert.ToInt32 on the raw attribute, unlike the parseInt
                             // used for other numbers.
                             m_iTextSize = Convert.ToInt32(attributes["size"]);
                        }
                        String align = "left";
                        if (attributes["align"] != null)
                        {
                            align = attributes["align"].ToString();
                        }
                        // Any align value other than right or center, misspellings included, falls
                        // back to left.
                        if ("right".Equals(align))
                        {
                            m_iTextAlign = ALIGN_RIGHT;
                        }
                        else if ("center".Equals(align))
                        {
                            m_iTextAlign = ALIGN_CENTER;
                        }
                        else
                        {
                            m_iTextAlign = ALIGN_LEFT;
                        }
                        if (attributes["length"] != null)
                        {
                            // A present length is parsed with 0 as the second argument, while a
                            // missing attribute gives 1.
                            m_iTextLength = parseInt(attributes["length"].ToString(),0);
                        }
                        else
                        {
                            m_iTextLength = 1;
                        }
                        // These fields wait in htMessage for the element's text; endElement then
                        // adds the message type and sends.
                        htMessage.Add("TEXTSTYLE", m_iTextStyle);
                        htMessage.Add("TEXTSIZE", m_iTextSize);
                        htMessage.Add("TEXTALIGN", m_iTextAlign);
                        htMessage.Add("TEXTLENGTH", m_iTextLength);
                    }
                    break;
                case TICKET_DISPLAY:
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
                        // Display text restarts the message but adds no style fields.
                        htMessage.Clear();
                        // As in ticket text, a missing align is left; a missing length is 0.
                        String align = "left";
                        if (attributes["align"] != null)
                        {
                            align = attributes["align"].ToString();
                        }
                        if ("right".Equals(align))
                        {
                            m_iTextAlign = ALIGN_RIGHT;
                        }
                        else if ("center".Equals(align))
                        {
                            m_iTextAlign = ALIGN_CENTER;
                        }
                        else
                        {
                            m_iTextAlign = ALIGN_LEFT;
                        }
                        if (attributes["length"] != null)
                        {
                            // Unlike ticket text, a missing length here gives 0 and parseInt gets
                            // no second argument.
                            m_iTextLength = parseInt(attributes["length"].ToString());
                        }
                        else
                        {
                            m_iTextLength = 0;
                        }
                    }
                    break;
                case TICKET_FISCALPRINTER:
                    if ("line".Equals(qName))
                    {
                        m_sText = "";
                        // Fiscal lines need both price and units attributes; units is parsed with
                        // 1.0 as the second argument.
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
        /// In ticket mode every end tag except ticket sends the built message, and in display or
        /// fiscal mode a closing display or fiscalreceipt returns to drawer mode; drawer mode
        /// ignores end tags.
        /// </summary>
        public override void endElement(String uri, String localName, String qName)
        {
            switch (m_iOutputType)
            {
                case TICKET_PRINTER:
                    if ("ticket".Equals(qName))
                    {
                        m_iOutputType = TICKET_DRAWER;
                    }
                    else
                    {
                        // Hashtable.Add throws on an existing key, so the MESSAGETYPE set at the
                        // start tag is removed before the closing name is added.
                        if (htMessage["MESSAGETYPE"] != null)
                        {
                            htMessage.Remove("MESSAGETYPE");
                        }
                        htMessage.Add("MESSAGETYPE", qName);
                        outDevice.send(htMessage, null);
                        // Clearing after the send keeps this element's fields out of the next
                        // message.
                        htMessage.Clear();
                    }
                    break;
                case TICKET_DISPLAY:
                case TICKET_FISCALPRINTER:
                    // Either closing name ends either mode, so a display section may be closed by
                    // fiscalreceipt and the reverse.
                    if ("display".Equals(qName) || "fiscalreceipt".Equals(qName))
                    {
                        htMessage.Clear();
                        m_iOutputType = TICKET_DRAWER;
                    }
                    break;
            }
        }
    } // class ScreenPrintImp
} // namespace PrintModule
