/*
 * Reads and edits the appSettings add entries of NorraRo.exe.config, a path resolved against the
 * current working directory. Each public method loads a fresh XmlDocument through loadConfigDoc
 * and stores the appSettings node in the shared node field. It then looks keys up through
 * findAddElement, which needs that field to be set first. Each edit writes the whole document back
 * with saveConfigDoc, to the path that loadConfigDoc put in docName. No document is kept between
 * calls, so each edit reads the file again.
 */
using System;
using System.Xml;
using System.Management;

namespace NorraRo
{
    public class ReadWriteConfig
    {
        /// <summary>
        /// Set by each public method before findAddElement runs, because findAddElement starts its
        /// search from it.
        /// </summary>
        XmlNode node;
        string message = "";
        public string docName = string.Empty;
        private int _configType;
        public int ConfigType
        {
            get { return _configType; }
            set { _configType = value; }
        }

        /// <summary>
        /// Updates the value of an existing key or appends a new add element under appSettings. A
        /// missing appSettings section throws to the caller because that check sits outside the
        /// try, while any later error returns false.
        /// </summary>
        public bool SetValue(string key, string value)
        {
            XmlDocument xDoc = new XmlDocument();
            this.loadConfigDoc(xDoc);
            node = xDoc.SelectSingleNode("//appSettings");
            if (node == null)
                throw new InvalidOperationException("appSettings section not found");
            try
            {
                XmlElement xElem1 = this.findAddElement(key);
                if (xElem1 != null)
                    xElem1.SetAttribute("value", value);
                else
                {
                    XmlElement xElem2 = xDoc.CreateElement("add");
                    xElem2.SetAttribute("key", key);
                    xElem2.SetAttribute("value", value);
                    node.AppendChild(xElem2);
                }
                this.saveConfigDoc(xDoc, docName);
                return true;
            }
            catch 
            {
                return false;
            }
        }

        private void saveConfigDoc(XmlDocument cfgDoc, string cfgDocPath)
        {
            try
            {
                XmlTextWriter writer = new XmlTextWriter(cfgDocPath, null);
                writer.Formatting = Formatting.Indented;
                cfgDoc.WriteTo(writer);
                writer.Flush();
                writer.Close();
            }
            catch
            {
                throw;
            }
        }

        public XmlNodeList KeyList()
        {
            XmlDocument xDoc = new XmlDocument();
            this.loadConfigDoc(xDoc);
            node = xDoc.SelectSingleNode("//appSettings");
            if (node == null)
                throw new InvalidOperationException("appSettings section not found");
            try
            {
                // Only the add elements directly under appSettings are listed.
                XmlNodeList xList = node.SelectNodes("add");
                if (xList.Count > 0) return xList;
                else return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 删除key
        /// </summary>
        /// <param name="elementKey"></param>
        /// <returns></returns>
        public bool removeElement(string elementKey)
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                this.loadConfigDoc(xDoc);
                node = xDoc.SelectSingleNode("//appSettings");
                if (node == null)
                    throw new InvalidOperationException("appSettings section not found");
                // If no element has the key, or the match is not a direct child of appSettings,
                // RemoveChild throws and the method returns false. The missing-section exception
                // is caught here too.
                node.RemoveChild(this.findAddElement(elementKey));
                this.saveConfigDoc(xDoc, docName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Changes only an existing key and never adds one. Instead of a bool, it returns a status
        /// message for the missing-key, success or failure case.
        /// </summary>
        public string modifyElement(string elementKey, string elementValue)
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                this.loadConfigDoc(xDoc);
                node = xDoc.SelectSingleNode("//appSettings");
                if (node == null)
                    throw new InvalidOperationException("appSettings section not found");
                XmlElement xe = this.findAddElement(elementKey);
                if (xe == null)
                {
                    message = "此key不存在！";
                    return message;
                }
                xe.SetAttribute("value", elementValue);
                this.saveConfigDoc(xDoc, docName);
                message = "修改成功！";
                return message;
            }
            catch
            {
                message = "操作异常，修改失败！";
                return message;
            }
        }

        private XmlElement findAddElement(string key)
        {
            // The // path searches the whole document from its root, not just below node. So the
            // first add element in document order whose key attribute matches is returned.
            foreach (XmlNode addNode in node.SelectNodes("//add"))
            {
                XmlElement xe = addNode as XmlElement;
                if (xe != null && xe.GetAttribute("key") == key)
                    return xe;
            }
            return null;
        }

        private XmlDocument loadConfigDoc(XmlDocument cfgDoc)
        {
            docName = "NorraRo.exe.config";
            // With no resolver, Load does not fetch external resources such as a referenced DTD.
            cfgDoc.XmlResolver = null;
            cfgDoc.Load(docName);
            return cfgDoc;
        }
    }
}
