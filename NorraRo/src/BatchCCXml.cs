/*
 * Credit-card XML variant whose template path is built from a method name under the XML folder,
 * and whose account-info step leaves the document unchanged.
 */
using					System.Xml;
using					System.Xml.Xsl;
using					System.Xml.XPath;
using      CommonBase;


namespace NorraRo
{
	public class BatchCCXml : AbstractCreditCardXml
	{
		public BatchCCXml()
		{
            XmlPath = "";
        }
		
		public BatchCCXml(string pMethod)
		{
			XmlPath = GlobalLib.GetPath("XML\\" + pMethod + ".xml");
		}
		
		public override void setAccountInfo(XmlDocument vXmlInfo, CreditTransactionInfo pCreditTransactionInfo)
		{
		}
	}
}
