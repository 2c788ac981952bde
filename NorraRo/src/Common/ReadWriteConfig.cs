using System;
using System.Xml;

namespace Common
{
    public class ReadWriteConfig
    {
        #region Properties
        private int _configType;

        public int ConfigType
        {
            get { return _configType; }
            set { _configType = value; }
        }
        #endregion

        #region docName
        private String docName = String.Empty;
        #endregion

        #region node
        private XmlNode node = null;
        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="ReadWriteConfig"/> class.
        /// </summary>
        /// <param name="docName">Name of the doc.</param>
        public ReadWriteConfig(String docName)
        {
            this.docName = docName;
        }


        /// <summary>
        /// odify key's value by App.Config
        /// </summary>
        /// <param name="key">Key of the appSettings which you wand to modify </param>
        /// <param name="value"> New value of the key </param>
        /// <returns>success or failure</returns>
        public bool SetValue(String key, String value)
        {
            // Each call reloads the file from disk, so no state is kept between calls apart from
            // the last node found.
            XmlDocument doc = new XmlDocument();
            loadConfigDoc(doc);

            node = doc.SelectSingleNode(@"//appSettings");
            if (node == null)
                throw new InvalidOperationException("appSettings section not found");
            try
            {
                // The XPath starts with "//", so it searches the whole document rather than only
                // under appSettings, and the key is pasted into the quoted predicate, so a key
                // containing an apostrophe makes the expression invalid and the method returns
                // false.
                XmlElement xElem = (XmlElement)node.SelectSingleNode(@"//add[@key='" + key + "']");
                if (xElem != null)
                {
                    xElem.SetAttribute("value", value);
                }
                else
                {
                    XmlElement newElem = doc.CreateElement("add");
                    newElem.SetAttribute("key", key);
                    newElem.SetAttribute("value", value);
                    node.AppendChild(newElem);

                }
               
                // The whole document is rewritten to docName on every change; other edits made to
                // the file since it was loaded are overwritten.
                saveConfigDoc(doc, docName);
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// save the config doc
        /// </summary>
        /// <param name="cfgDoc">doc</param>
        /// <param name="cfgDocPath">save path</param>
        private void saveConfigDoc(XmlDocument cfgDoc, String cfgDocPath)
        {
            try
            {
                XmlTextWriter textWriter = new XmlTextWriter(cfgDocPath, null);
                textWriter.Formatting = Formatting.Indented;
                cfgDoc.WriteTo(textWriter);
                textWriter.Flush();
                textWriter.Close();
            }
            catch
            {
                throw;
            }
        }


        
        /// <summary>
        /// read all keys
        /// </summary>
        /// <returns>the list of settingKey and settingValue, example: <add key="RoomReport" value="..."/></returns>
        public XmlNodeList KeyList()
        {

            XmlDocument doc = new XmlDocument();
            loadConfigDoc(doc);

            node = doc.SelectSingleNode(@"//appSettings");
            if (node == null)
                throw new InvalidOperationException("appSettings section not found");

            try
            {

                // "add" matches only the add elements directly under appSettings.
                XmlNodeList elemList = node.SelectNodes(@"add");
                if (elemList.Count > 0)
                {
                    return elemList;
                }
                else
                {
                    // An empty list is reported as null, so callers must check for null rather
                    // than Count.
                    return null;
                }

            }
            catch
            {
                return null;
            }


        }


        
        /// <summary>
        ///  remove the appSettings element
        /// </summary>
        /// <param name="elementKey">the key you want to remove</param>
        /// <returns>sucess or failure</returns>
        public bool removeElement(String elementKey)
        {

            try
            {
                XmlDocument doc = new XmlDocument();
                loadConfigDoc(doc);
                node = doc.SelectSingleNode(@"//appSettings");
                if (node == null)
                    throw new InvalidOperationException("appSettings section not found");
                // When no element has this key, RemoveChild receives null and throws; the catch
                // turns that into a false return.
                node.RemoveChild(node.SelectSingleNode(@"//add[@key='" + elementKey + "']"));
                saveConfigDoc(doc, docName);
                return true;
            }
            catch
            {

                return false;
            }

        }


        
        /// <summary>
        /// modify appSetting, <add key="RoomReport" value="..."/> 
        ///  there is key is "RoomReport"(keyname)
        /// </summary>
        /// <param name="elementKey">that's "RoomReport" above </param>
        /// <param name="elementValue>value of the element</param>
        /// <returns>before modify value</returns>
        public string modifyElement(String elementKey, String elementValue)
        {

            try
            {
                XmlDocument doc = new XmlDocument();

                loadConfigDoc(doc);
                node = doc.SelectSingleNode(@"//appSettings");
                if (node == null)
                    throw new InvalidOperationException("appSettings section not found");
                // The key lookup matches an add element anywhere in the document, and an unknown
                // key is not added; only an existing entry is changed.
                XmlElement xElem1 = (XmlElement)node.SelectSingleNode(@"//add[@key='" + elementKey + "']");
                if (xElem1 == null)
                {
                    // The returned text is the only result signal; callers tell success from
                    // failure by comparing these messages.
                    message = "此key不存在！";

                    return message;
                }
                xElem1.SetAttribute("value", elementValue);
                saveConfigDoc(doc, docName);
                message = "修改成功！";
                return message;

            }
            catch
            {
                message = "操作异常，修改失败！";
                return message;
            }

        }
        private string message = "";
        /// <summary>
        /// load the doc
        /// </summary>
        /// <param name="cfgDoc"></param>
        /// <returns></returns>
        private XmlDocument loadConfigDoc(XmlDocument cfgDoc)
        {
            //App.config或Web.config的路径
            cfgDoc.XmlResolver = null;
            cfgDoc.Load(docName);
            return cfgDoc;
        }

    }
}
