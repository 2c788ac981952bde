/*
 * Provides a swipe-card variant of the credit card XML builder and a plain holder for card
 * transaction fields. SwipeCCXml chooses an XML template by method name and copies the Track2
 * value from a CreditTransactionInfo into a document. XCData only carries eleven string fields,
 * which Clear sets to empty.
 */
using System.Windows.Forms;
using System.Xml;

using CommonBase;

namespace NorraRo
{
    public class SwipeCCXml : AbstractCreditCardXml
    {
        public SwipeCCXml()
        {
            this.XmlPath = "";
        }

        public SwipeCCXml(string pMethod)
        {
            // For a method name M the template path is XML\Swipe\M.xml, resolved through
            // GlobalLib.GetPath. The name is concatenated without any checks.
            this.XmlPath = GlobalLib.GetPath(@"XML\Swipe\" + pMethod + ".xml");
        }

        public override void setAccountInfo(XmlDocument vXmlInfo, CreditTransactionInfo pCreditTransactionInfo)
        {
            // Only the first Track2 element is written. If the document has no Track2 element, the
            // XmlNodeList indexer returns null and setting InnerText throws a
            // NullReferenceException.
            vXmlInfo.GetElementsByTagName("Track2")[0].InnerText = pCreditTransactionInfo.Track2;
        }

    }

    public class XCData
    {
        public string tranFolder;
        public string tranCaption;
        public string clerk;
        public string Receipt;
        public string CCnum;
        public string expDate;
        public string swip;
        public string amount;
        public string zip;
        public string address;
        public string CVCode;

        /// <summary>
        /// Arguments map to fields strictly by position, so callers must pass them in this order.
        /// </summary>
        public XCData(string stTransFolder, string stTranCaption, string stClerk, string stReceipt, string stCCnum, string stExpDate, string stSwip, string stAmount, string stZip, string stAddress, string stCVCode)
        {
            tranFolder = stTransFolder;
            tranCaption = stTranCaption;
            clerk = stClerk;
            Receipt = stReceipt;
            CCnum = stCCnum;
            expDate = stExpDate;
            swip = stSwip;
            amount = stAmount;
            zip = stZip;
            address = stAddress;
            CVCode = stCVCode;
        }

        public void Clear()
        {
            tranFolder = string.Empty;
            tranCaption = string.Empty;
            clerk = string.Empty;
            Receipt = string.Empty;
            CCnum = string.Empty;
            expDate = string.Empty;
            swip = string.Empty;
            amount = string.Empty;
            zip = string.Empty;
            address = string.Empty;
            CVCode = string.Empty;
        }
    }
}
