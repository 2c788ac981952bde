/*
 * Static helpers move data between XML strings, XmlDocument trees and ADO.NET DataSet and
 * DataTable objects. The parsing entry points set XmlResolver to null, so external resources named
 * in the XML are not fetched. The lookup helpers return an empty string or null on failure instead
 * of throwing. The conversion helpers pass exceptions on to the caller.
 */
using System;
using System.IO;
using System.Data;
using System.Xml;

namespace NorraRo
{
    public sealed class XmlClass
    {
        /// <summary>
        /// convert string to XmlDocument
        /// </summary>
        public static XmlDocument getXmlDoc(string xml)
        {
            // build a DOM tree
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.LoadXml(xml); // xml is the XML string
            return xmldoc;
        }
        /// <summary>
        /// get domnode  InnerText by Name
        /// </summary>
        public static string getNodeValue(string NodeName, XmlDocument xmldoc)
        {
            string infstr = string.Empty;
            try
            {
                // Searches the whole document in document order. A missing tag makes Item(0) null,
                // and the exception that follows is caught, so a missing element and an empty one
                // both return an empty string.
                infstr = xmldoc.GetElementsByTagName(NodeName).Item(0).InnerText;
            }
            catch (Exception)
            {
            }
            return infstr;
        }

        /// <summary>
        /// get domnode list  by tadname
        /// </summary>
        public static XmlNodeList getNodeList(string NodeName, XmlDocument xmldoc)
        {
            XmlNodeList nodeList = null;
            try
            {
                // The list is empty, not null, when no element matches; null comes back only if
                // the call throws.
                nodeList = xmldoc.GetElementsByTagName(NodeName);
            }
            catch (Exception)
            {
            }
            return nodeList;
        }

        public static string ToXmlString(DataTable dt)
        {
            StringWriter writer = new StringWriter();
            try
            {
                dt.WriteXml(writer);
                return writer.ToString();
            }
            catch
            {
                throw;
            }
            finally
            {
                // The return value is already computed when finally runs, so disposing the writer
                // here does not change it.
                writer.Dispose();
            }
        }

        public static string ToXmlString(DataSet ds)
        {
            StringWriter writer = new StringWriter();
            try
            {
                // IgnoreSchema writes only the data, with no inline XSD.
                ds.WriteXml(writer, XmlWriteMode.IgnoreSchema);
                return writer.ToString();
            }
            catch
            {
                throw;
            }
            finally
            {
                writer.Dispose();
            }
        }

        public static DataSet XmlToDataSet(string xml)
        {
            try
            {
                StringReader reader = new StringReader(xml);
                XmlTextReader xmlReader = new XmlTextReader(reader);
                xmlReader.XmlResolver = null;
                DataSet ds = new DataSet();
                // With no schema given, ReadXml infers the tables and columns from the structure
                // of the XML.
                ds.ReadXml(xmlReader);
                return ds;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable ToDataTable(string xmlData, int TableIndex)
        {
            try
            {
                return XmlToDataSet(xmlData).Tables[TableIndex];
            }
            catch
            {
                throw;
            }
        }

        public static string getNodeValue(string NodeName, XmlNode xnl)
        {
            string infstr = string.Empty;

            try
            {
                // A node that is not an element fails the cast and yields an empty string. The
                // search covers only this node's descendants.
                XmlElement xe = (XmlElement)xnl;
                infstr = xe.GetElementsByTagName(NodeName).Item(0).InnerText;
            }
            catch
            {
            }

            return infstr;
        }

        public static DataTable ConvertXmlNodeListToDataTable(XmlNodeList xnl)
        {
            DataTable dt = new DataTable();
            int index = 0;
            // Columns are built from the first node's children, so an empty list throws here. A
            // repeated child name gets its 1-based position appended: children a, b, a become
            // columns a, b, a3.
            foreach (XmlNode n in xnl.Item(0).ChildNodes)
            {
                index++;
                DataColumn dc = new DataColumn(n.Name, typeof(string));
                if (dt.Columns.Contains(n.Name))
                {
                    dc.ColumnName = dc.ColumnName + (index.ToString());
                    dt.Columns.Add(dc);
                }
                else
                {
                    dt.Columns.Add(dc);
                }
            }
            int count = dt.Columns.Count;
            for (int i = 0; i < xnl.Count; i++)
            {
                DataRow row = dt.NewRow();
                for (int j = 0; j < count; j++)
                {
                    // Values are matched to columns by position, not by name. Each node needs at
                    // least as many child nodes as the first, and any extra children are ignored.
                    row[j] = xnl.Item(i).ChildNodes[j].InnerText;
                }
                dt.Rows.Add(row);
            }
            return dt;
        }
    }
}
