/*
 * Loads printer settings once, at construction, by passing an empty Hashtable and the node name to
 * XmlOperator.GetXmlReader; get afterward only reads from that table.
 */
using System.Collections;

namespace PrintModule
{
    public class PrinterConfig
    {

        private XmlOperator xmlOperator = null;

        private string filePath = "Printer\\Printer.config";
        private string configNode = "Printer";
        private Hashtable config = new Hashtable();

        /// <summary>
        /// 加载配置文件
        /// </summary>
        public PrinterConfig()
        {
            xmlOperator = new XmlOperator(filePath);
            xmlOperator.GetXmlReader(config, configNode);
        }

        /// <summary>
        /// 获取指定节点
        /// </summary>
        /// <param name="pKey"></param>
        /// <returns></returns>
        public string get(string pKey)
        {
            // Hashtable returns null for a missing key, so an absent setting yields null rather
            // than throwing.
            return (string)config[pKey];
        }
    }
}
