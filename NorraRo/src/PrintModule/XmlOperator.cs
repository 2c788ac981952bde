using System.Collections;
using System.IO;
using System.Xml;

namespace PrintModule
{
    /// <summary>
    /// Reads the printer and report config files (Printer\Printer.config, Printer\Report.config).
    /// A missing file leaves the table empty.
    /// </summary>
    public class XmlOperator
    {
        private string filePath;

        public XmlOperator(string pFilePath)
        {
            filePath = pFilePath;
        }

        /// <summary>
        /// Each child element of the first pNode element goes in as name and inner text.
        /// </summary>
        public void GetXmlReader(Hashtable pTable, string pNode)
        {
            XmlNode node = FindNode(pNode);
            if (node == null) return;
            foreach (XmlNode child in node.ChildNodes)
                if (child is XmlElement) pTable[child.Name] = child.InnerText;
        }

        /// <summary>
        /// Each child element of the pName element under pNode goes in as a table of its attributes
        /// plus "innertext", keyed by its name and position (ReportData0, ReportTemplate1, ...), so
        /// repeated names stay apart.
        /// </summary>
        public void GetXmlReader(Hashtable pTable, string pNode, string pName)
        {
            XmlNode node = FindNode(pNode);
            node = (node == null) ? null : node.SelectSingleNode(pName);
            if (node == null) return;
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                XmlElement child = node.ChildNodes[i] as XmlElement;
                if (child == null) continue;
                Hashtable attributes = new Hashtable();
                foreach (XmlAttribute a in child.Attributes) attributes[a.Name] = a.Value;
                attributes["innertext"] = child.InnerText;
                pTable[child.Name + i] = attributes;
            }
        }

        private XmlNode FindNode(string pNode)
        {
            if (!File.Exists(filePath)) return null;
            XmlDocument doc = new XmlDocument();
            doc.Load(filePath);
            return doc.GetElementsByTagName(pNode)[0];
        }
    }
}
