/*
 * Fills a key-in credit card request XML with account details from a CreditTransactionInfo. The
 * method-specific constructor points XmlPath at XML\KeyIn\<method>.xml, resolved through
 * GlobalLib.GetPath. setAccountInfo writes the account number, expiry date, address, zip and CVV
 * into the first element of each tag for which existedTagName reports true, so a template may omit
 * any of them.
 */
using System.Xml;
using CommonBase;

namespace NorraRo
{
    public class KeyInCCXml : AbstractCreditCardXml
    {

        /// <summary>
        /// Leaves XmlPath empty, so no template file is named.
        /// </summary>
        public KeyInCCXml()
        {
            XmlPath = "";
        }

        public KeyInCCXml(string pMethod)
            : base()
        {
            XmlPath = GlobalLib.GetPath("XML\\KeyIn\\" + pMethod + ".xml");
        }

        public override void setAccountInfo(XmlDocument vXmlInfo, CreditTransactionInfo pCreditTransactionInfo)
        {
            if (existedTagName(vXmlInfo, "AcctNo"))
            {
                vXmlInfo.GetElementsByTagName("AcctNo")[0].InnerText = pCreditTransactionInfo.ACcountNum;
            }
            if (existedTagName(vXmlInfo, "ExpDate"))
            {
                vXmlInfo.GetElementsByTagName("ExpDate")[0].InnerText = pCreditTransactionInfo.ExpDate;
            }
            if (existedTagName(vXmlInfo, "Address"))
            {
                vXmlInfo.GetElementsByTagName("Address")[0].InnerText = pCreditTransactionInfo.AvsAddress;
            }
            if (existedTagName(vXmlInfo, "Zip"))
            {
                vXmlInfo.GetElementsByTagName("Zip")[0].InnerText = pCreditTransactionInfo.AvsZip;
            }
            if (existedTagName(vXmlInfo, "CVVData"))
            {
                vXmlInfo.GetElementsByTagName("CVVData")[0].InnerText = pCreditTransactionInfo.CVVData;
            }
        }
    }
}
