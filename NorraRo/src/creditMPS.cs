/*
 * Builds XML credit-card requests for key-in and swipe entry, and records the replies in the
 * credittransinfomps table. Each request method sets the shared Method field, loads the matching
 * template from XML\KeyIn or XML\Swipe, fills it from public fields or from the stored row for
 * InvoiceID, and saves it back over the template. ReadXmlFileK or ReadXmlFileW then reads that
 * file by Method. SaveCreditTransInfoK or SaveCreditTransInfoW branches on the same Method to
 * parse the reply, set Result and responseDetail, and insert or update rows. The CB methods
 * instead return in-memory documents built by the card XML helpers from cti.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Windows.Forms;
using System.Data;
using CommonBase;


namespace NorraRo
{
    /// <summary>
    /// Public fields carry both the request inputs and the reply outputs, so one instance follows a
    /// transaction from building the request to saving the reply. Calls on one instance must run in
    /// order, builder then reader then save, without another builder in between, because Method and
    /// the template files on disk are shared between those steps.
    /// </summary>
    public class creditMPS : credit
    {
        /// <summary>
        /// Holds every row of credittransinfomps once InitDataBase finishes on the constructor's
        /// background thread; it stays null until that thread assigns it.
        /// </summary>
        public DataTable CreditTransInfoMPS;
        /// <summary>
        /// Holds the rows whose TranCode is PreAuth; the next three tables hold the Sale,
        /// PreAuthCapture and Return rows, and all four come from the same background load.
        /// </summary>
        public DataTable CreditTransInfoMPSPreAuth;
        public DataTable CreditTransInfoMPSSale;
        public DataTable CreditTransInfoMPSPreAuthCapture;
        public DataTable CreditTransInfoMPSReturn;
        public bool IsCaptured;
        public bool IsVoid;
        /// <summary>
        /// Set by every request builder and read afterwards to pick both the template file name and
        /// the reply branch. For example, SaleK sets Sale, so ReadXmlFileK reads XML\KeyIn\Sale.xml
        /// and SaveCreditTransInfoK runs its Sale branch. Changing it between those calls makes the
        /// reader and the save step work on a different transaction type.
        /// </summary>
        public string Method;
        /// <summary>
        /// Set only by SaleW, to name the SaleAcc template it fills when no Track2 data is present.
        /// </summary>
        public string MethodAcc;
        public string BatchNumber;
        public string Terminal_ID;
        /// <summary>
        /// Cleared at the start of each reply branch. On a status other than the expected one it is
        /// set to the CmdStatus text, a colon and the TextResponse text, so X and Y give "X : Y".
        /// </summary>
        public string responseDetail;
        /// <summary>
        /// True when the reply's CmdStatus is Approved, or Success for the batch branches.
        /// SaveCreditTransInfoW clears it before branching; SaveCreditTransInfoK leaves the
        /// previous value when no branch matches Method.
        /// </summary>
        public bool Result;
        /// <summary>
        /// Key for looking up the stored row in the capture, void, return and adjust builders. It
        /// is also the fallback invoice number when the saved request has no readable InvoiceNo.
        /// </summary>
        public int InvoiceID;
        /// <summary>
        /// Invoice number for the row a Return writes. ReturnK and ReturnW put it in both InvoiceNo
        /// and RefNo, and a Return reply branch can replace it with a fresh id from
        /// CNN.createinvoice.
        /// </summary>
        public int InvoiceID2;
        /// <summary>
        /// Account number for key-in requests. ParseInfo fills it from swipe data, and the Return
        /// reply branches overwrite it with the AcctNo column text exactly as stored.
        /// </summary>
        public string ACcountNum;
        /// <summary>
        /// Expiry text placed in requests. ParseInfo fills it by reordering the first four
        /// characters after the equals sign in the track data.
        /// </summary>
        public string ExpDate;
        /// <summary>
        /// Fallback card type, used only when a reply has no CardType element; the Return branches
        /// overwrite it from the reply.
        /// </summary>
        public string CardType;
        /// <summary>
        /// Formatted with the pattern 0.00 for the Purchase element. ReturnK and ReturnW send this
        /// field rather than the stored row's amount.
        /// </summary>
        public double AmountPurchase;
        public double AmountAuthorize;
        /// <summary>
        /// Spliced into insert statements as literal text rather than passed as a parameter;
        /// AdjustK and AdjustW write it to the Gratuity element before the stored value replaces
        /// it.
        /// </summary>
        public double AmountGratuity;
        public double AmountPurchase2;
        public double AmountAuthorize2;
        public double AmountGratuity2;
        public string AvsAddress;
        public string AvsZip;
        public string AcqRefData;
        public string RecordNo;
        public string OperatorID;
        public string AvsResult;
        public string CVVResult;
        public string RefNo;
        public string RefNo2;
        /// <summary>
        /// Raw track data from ParseInfo. SaleW chooses its template by whether this is null or
        /// empty, and the swipe reply branches encrypt it before storing.
        /// </summary>
        public string Track2;
        /// <summary>
        /// OrderID, paymentType and Amount are passed together to CNN.createinvoice when a reply
        /// branch needs a new invoice number for InvoiceID2.
        /// </summary>
        public int OrderID;
        public int paymentType;
        /// <summary>
        /// Negated before use, so an Amount of 25 reaches CNN.createinvoice as -25.
        /// </summary>
        public double Amount;
        public bool IsMPS = true;
        public string CVVData = "";
        public string TranCode = "";
        /// <summary>
        /// Reset to empty and then filled from the reply's AuthCode in most approved branches.
        /// After a save it therefore holds the latest approval code, or an empty string when the
        /// reply had none.
        /// </summary>
        public string AuthCode = "";
        /// <summary>
        /// LastName and FirstName are filled only by ParseInfo, from the name part of the card
        /// text.
        /// </summary>
        public string LastName = "";
        public string FirstName = "";

        /// <summary>
        /// Sole data source for the CB builder methods. They pass this object, or its InvoiceID, to
        /// the card XML helpers instead of reading the public fields of this class.
        /// </summary>
        private CreditTransactionInfo cti = new CreditTransactionInfo();

        public creditMPS()
        {
            // Empty strings rather than null, so template assignments and SaleW's emptiness test
            // see a defined value before ParseInfo or a caller sets them.
            this.Track2 = string.Empty;
            this.AvsZip = string.Empty;
            this.AvsAddress = string.Empty;
            this.ACcountNum = string.Empty;
            this.ExpDate = string.Empty;
            this.Method = string.Empty;
            // The cached tables load while the caller carries on. Code that reads
            // CreditTransInfoMPS or its sibling tables soon after construction can still find them
            // null.
            System.Threading.Thread t = new System.Threading.Thread(
                new System.Threading.ThreadStart(
                    InitDataBase));
            t.Start();
        }

        /// <summary>
        /// Copies the merchant id, terminal id and host IP from
        /// CreditFunction.myNetepayCreditSetting into the first MerchantID, TerminalID and
        /// IpAddress elements. If an element is missing, the indexer yields null and the InnerText
        /// write throws. The catch logs that exception, and any assignment made before it stays in
        /// the document.
        /// </summary>
        public void setServerInfo(XmlDocument vXmlInfo)
        {
            try
            {
                vXmlInfo.GetElementsByTagName("MerchantID")[0].InnerText = CreditFunction.myNetepayCreditSetting.merchanetid;
                vXmlInfo.GetElementsByTagName("TerminalID")[0].InnerText = CreditFunction.myNetepayCreditSetting.terminalid;
                vXmlInfo.GetElementsByTagName("IpAddress")[0].InnerText = CreditFunction.myNetepayCreditSetting.hostip;
            }
            catch (Exception es)
            {
                GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
            }
        }

        /// <summary>
        /// Returns the BatchSummary template as one string whose lines are joined with no
        /// separator. If loading or reading fails, it logs the error and returns an empty string.
        /// </summary>
        public string BatchSummaryRequest()
        {
            Method = "BatchSummary";

            try
            {
                XmlDocument doc = new XmlDocument();
                string filename = GlobalLib.GetPath("XML\\" + Method + ".xml");

                // Loading and saving rewrites the file in XmlDocument's own serialised form before
                // it is read back as plain text. A malformed file throws during the load and ends
                // in the catch below.
                doc.Load(filename);
                doc.Save(filename);

                filename = GlobalLib.GetPath("XML\\" + Method + ".xml");
                string content = "";

                System.IO.StreamReader er = new System.IO.StreamReader(filename);
                string str;
                // The last ReadLine returns null, and appending null to a string adds nothing.
                // Lines a and b therefore give ab.
                do
                {
                    str = er.ReadLine();
                    content += str;
                }
                while (str != null);
                er.Close();
                GlobalFunctions.WriteDebugLog(content);

                return content;

            }
            catch (Exception es)
            {
                GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
            }
            return "";

        }

        /// <summary>
        /// Builds an Adjust request in memory through KeyInCCXml from cti.InvoiceID and writes
        /// nothing to disk, unlike AdjustK. The empty document is handed to setXmlInfo, and the
        /// document it returns replaces it.
        /// </summary>
        public XmlDocument AdjustKCB()
        {
            XmlDocument xmlDoc = new XmlDocument();

            Method = "Adjust";

            AbstractCreditCardXml cardXml = new KeyInCCXml(Method);
            xmlDoc = cardXml.setXmlInfo(xmlDoc, cti.InvoiceID);
            return xmlDoc;
        }

        /// <summary>
        /// Swipe counterpart of AdjustKCB: the same in-memory Adjust request, built through
        /// SwipeCCXml from cti.InvoiceID.
        /// </summary>
        public XmlDocument AdjustWCB()
        {
            XmlDocument xmlDoc = new XmlDocument();

            Method = "Adjust";

            AbstractCreditCardXml cardXml = new SwipeCCXml(Method);
            xmlDoc = cardXml.setXmlInfo(xmlDoc, cti.InvoiceID);
            return xmlDoc;
        }

        /// <summary>
        /// Returns the BatchSummary template exactly as loaded, with no element filled. Setting
        /// Method still routes a later save of the reply to the BatchSummary branch.
        /// </summary>
        public XmlDocument BatchSummaryRequestCB()
        {
            XmlDocument xmlDoc = new XmlDocument();
            Method = "BatchSummary";

            xmlDoc.Load(GlobalLib.GetPath("XML\\" + Method + ".xml"));
            return xmlDoc;
        }

        /// <summary>
        /// Unlike the other builders, this one passes the whole cti object to setXmlAdminInfo.
        /// Method BatchClose makes the reply branch accept Success and parse the reply with
        /// BatchCCXml.
        /// </summary>
        public XmlDocument BatchCloseRequestCB()
        {
            XmlDocument xmlDoc = new XmlDocument();
            Method = "BatchClose";

            AbstractCreditCardXml cardXml = new BatchCCXml(Method);
            xmlDoc = cardXml.setXmlAdminInfo(xmlDoc, cti);

            return xmlDoc;
        }

        /// <summary>
        /// Returns the ItemStatusDetail template unfilled. Neither save method has a branch for
        /// this Method, so saving a reply leaves Result unchanged in the key-in version and false
        /// in the swipe version.
        /// </summary>
        public XmlDocument ItemStatusDetailRequestCB()
        {
            XmlDocument xmlDoc = new XmlDocument();
            Method = "ItemStatusDetail";
            xmlDoc.Load(GlobalLib.GetPath("XML\\" + Method + ".xml"));

            return xmlDoc;
        }

        /// <summary>
        /// Fills the key-in PreAuthCapture template from cti.InvoiceID alone; no card data is added
        /// here.
        /// </summary>
        public XmlDocument PreAuthCaptureKCB()
        {
            XmlDocument xmlDoc = new XmlDocument();

            Method = "PreAuthCapture";

            AbstractCreditCardXml cardXml = new KeyInCCXml(Method);
            xmlDoc = cardXml.setXmlInfo(xmlDoc, cti.InvoiceID);

            return xmlDoc;
        }

        /// <summary>
        /// Swipe counterpart of PreAuthCaptureKCB, going through SwipeCCXml.
        /// </summary>
        public XmlDocument PreAuthCaptureWCB()
        {
            XmlDocument xmlDoc = new XmlDocument();

            Method = "PreAuthCapture";

            AbstractCreditCardXml cardXml = new SwipeCCXml(Method);
            xmlDoc = cardXml.setXmlInfo(xmlDoc, cti.InvoiceID);

            return xmlDoc;
        }

        /// <summary>
        /// Passes the whole cti object, the same overload the Sale builders use, so the helper can
        /// read every transaction value rather than only the invoice id.
        /// </summary>
        public XmlDocument PreAuthKCB()
        {
            XmlDocument xmlDoc = new XmlDocument();
            Method = "PreAuth";

            AbstractCreditCardXml cardXml = new KeyInCCXml(Method);

            xmlDoc = cardXml.setXmlInfo(xmlDoc, cti);

            return xmlDoc;
        }

        /// <summary>
        /// Swipe PreAuth built from the whole cti object through SwipeCCXml.
        /// </summary>
        public XmlDocument PreAuthWCB()
        {
            XmlDocument xmlDoc = new XmlDocument();
            Method = "PreAuth";

            AbstractCreditCardXml cardXml = new SwipeCCXml(Method);

            xmlDoc = cardXml.setXmlInfo(xmlDoc, cti);

            return xmlDoc;
        }

        /// <summary>
        /// Serialises the document into memory and decodes the bytes as UTF-8.
        /// </summary>
        public string ReadXmlFileCB(XmlDocument pXmlDoc)
        {
            string content = "";
            MemoryStream memStr = new MemoryStream();

            pXmlDoc.Save(memStr);
            // GetBuffer can return an array longer than the data written, so only the first Length
            // bytes are decoded; without that bound, unused trailing zero bytes would become
            // characters in the result.
            content = System.Text.Encoding.UTF8.GetString(memStr.GetBuffer(), 0, (int)memStr.Length);
            memStr.Close();

            return content;
        }

        /// <summary>
        /// After the helper fills the template from cti.InvoiceID, the account, expiry, invoice
        /// number and amounts are overwritten from cti. InvoiceNo takes cti.InvoiceID2 rather than
        /// the id given to the helper.
        /// </summary>
        public XmlDocument ReturnKCB()
        {
            XmlDocument xmlDoc = new XmlDocument();

            Method = "Return";
            AbstractCreditCardXml cardXml = new KeyInCCXml(Method);
            xmlDoc = cardXml.setXmlInfo(xmlDoc, cti.InvoiceID);

            // Each lookup throws if its tag is absent, and nothing here catches it, so the
            // exception reaches the caller.
            xmlDoc.GetElementsByTagName("AcctNo")[0].InnerText = cti.ACcountNum.ToString();
            xmlDoc.GetElementsByTagName("ExpDate")[0].InnerText = cti.ExpDate.ToString();
            xmlDoc.GetElementsByTagName("InvoiceNo")[0].InnerText = cti.InvoiceID2.ToString();
            xmlDoc.GetElementsByTagName("Purchase")[0].InnerText = Utils.StringFormat(cti.AmountPurchase, "0.00");
            xmlDoc.GetElementsByTagName("Authorize")[0].InnerText = Utils.StringFormat(cti.AmountAuthorize, "0.00");
            xmlDoc.GetElementsByTagName("Gratuity")[0].InnerText = Utils.StringFormat(Convert.ToDouble(cti.AmountGratuity), "0.00");

            return xmlDoc;
        }

        /// <summary>
        /// Only InvoiceNo is replaced, with cti.InvoiceID2; account and amount data stay as the
        /// helper produced them.
        /// </summary>
        public XmlDocument ReturnWCB()
        {
            XmlDocument xmlDoc = new XmlDocument();

            Method = "Return";
            AbstractCreditCardXml cardXml = new SwipeCCXml(Method);
            xmlDoc = cardXml.setXmlInfo(xmlDoc, cti.InvoiceID);

            xmlDoc.GetElementsByTagName("InvoiceNo")[0].InnerText = cti.InvoiceID2.ToString();
            return xmlDoc;
        }

        /// <summary>
        /// Key-in Sale built in memory from the whole cti object.
        /// </summary>
        public XmlDocument SaleKCB()
        {
            XmlDocument xmlDoc = new XmlDocument();
            Method = "Sale";

            AbstractCreditCardXml cardXml = new KeyInCCXml(Method);

            xmlDoc = cardXml.setXmlInfo(xmlDoc, cti);

            return xmlDoc;
        }

        /// <summary>
        /// Swipe Sale built in memory from the whole cti object.
        /// </summary>
        public XmlDocument SaleWCB()
        {
            XmlDocument xmlDoc = new XmlDocument();
            Method = "Sale";

            AbstractCreditCardXml cardXml = new SwipeCCXml(Method);

            xmlDoc = cardXml.setXmlInfo(xmlDoc, cti);

            return xmlDoc;
        }

        /// <summary>
        /// VoidReturn built from cti.InvoiceID through the key-in helper.
        /// </summary>
        public XmlDocument VoidReturnKCB()
        {
            XmlDocument xmlDoc = new XmlDocument();

            Method = "VoidReturn";

            AbstractCreditCardXml cardXml = new KeyInCCXml(Method);
            xmlDoc = cardXml.setXmlInfo(xmlDoc, cti.InvoiceID);
            return xmlDoc;
        }

        /// <summary>
        /// VoidReturn built from cti.InvoiceID through the swipe helper.
        /// </summary>
        public XmlDocument VoidReturnWCB()
        {
            XmlDocument xmlDoc = new XmlDocument();

            Method = "VoidReturn";

            AbstractCreditCardXml cardXml = new SwipeCCXml(Method);
            xmlDoc = cardXml.setXmlInfo(xmlDoc, cti.InvoiceID);
            return xmlDoc;
        }

        /// <summary>
        /// VoidSale built from cti.InvoiceID through the key-in helper.
        /// </summary>
        public XmlDocument VoidSaleKCB()
        {
            XmlDocument xmlDoc = new XmlDocument();
            Method = "VoidSale";

            AbstractCreditCardXml cardXml = new KeyInCCXml(Method);

            xmlDoc = cardXml.setXmlInfo(xmlDoc, cti.InvoiceID);

            return xmlDoc;
        }

        /// <summary>
        /// VoidSale built from cti.InvoiceID through the swipe helper.
        /// </summary>
        public XmlDocument VoidSaleWCB()
        {
            XmlDocument xmlDoc = new XmlDocument();
            Method = "VoidSale";

            AbstractCreditCardXml cardXml = new SwipeCCXml(Method);

            xmlDoc = cardXml.setXmlInfo(xmlDoc, cti.InvoiceID);
            return xmlDoc;
        }

        /// <summary>
        /// Fills XML\KeyIn\PreAuth.xml from the public fields and saves it over the template.
        /// ReadXmlFileK reads that file next, and the PreAuth reply branch reads InvoiceNo, AcctNo,
        /// ExpDate and Zip back from it.
        /// </summary>
        public void PreAuthK()
        {
            Method = "PreAuth";

            try
            {
                XmlDocument doc = new XmlDocument();
                string filename = GlobalLib.GetPath("XML\\KeyIn\\" + Method + ".xml");
                doc.Load(filename);
                try
                {
                    setServerInfo(doc);
                    // Reading TStream then Transaction throws if the template lacks either
                    // element. That skips every assignment below, while the server info written
                    // just before remains.
                    string MethodTran = doc["TStream"]["Transaction"].InnerText;

                    // Uses the InvoiceID field. RefNo goes in exactly as held in the field, which
                    // can be null if no caller has set it.
                    doc.GetElementsByTagName("InvoiceNo")[0].InnerText = InvoiceID.ToString();
                    doc.GetElementsByTagName("RefNo")[0].InnerText = this.RefNo;
                    doc.GetElementsByTagName("AcctNo")[0].InnerText = this.ACcountNum;
                    doc.GetElementsByTagName("ExpDate")[0].InnerText = this.ExpDate;
                    doc.GetElementsByTagName("Purchase")[0].InnerText = GlobalFunctions.StringFormat(this.AmountPurchase, "0.00");
                    doc.GetElementsByTagName("Authorize")[0].InnerText = GlobalFunctions.StringFormat(this.AmountAuthorize, "0.00");
                    doc.GetElementsByTagName("Address")[0].InnerText = AvsAddress;
                    doc.GetElementsByTagName("Zip")[0].InnerText = this.AvsZip;
                    doc.GetElementsByTagName("CVVData")[0].InnerText = this.CVVData;
                }
                catch (Exception es)
                {
                    GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                    GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);

                }
                  // The file is saved even when the inner block stopped part way. It then holds
                  // the new values up to the failure and whatever the previous request left in the
                  // other elements.
                  doc.Save(filename);
            }
            catch (Exception es)
            {
                // Reached when the template cannot be loaded or saved; only the message is logged
                // here, without the stack trace.
                GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
            }
        }

        /// <summary>
        /// Swipe PreAuth: the card goes in the Track2 element. Address, zip and CVV are not
        /// written, so they stay as the template last held them.
        /// </summary>
        public void PreAuthW()
        {
            Method = "PreAuth";

            try
            {

                XmlDocument doc = new XmlDocument();
                string filename = GlobalLib.GetPath("XML\\Swipe\\" + Method + ".xml");
                doc.Load(filename);
                try
                {
                    setServerInfo(doc);
                    string MethodTran = doc["TStream"]["Transaction"].InnerText;

                    doc.GetElementsByTagName("InvoiceNo")[0].InnerText = InvoiceID.ToString();
                    doc.GetElementsByTagName("RefNo")[0].InnerText = this.RefNo;
                    doc.GetElementsByTagName("Track2")[0].InnerText = this.Track2;
                    doc.GetElementsByTagName("Purchase")[0].InnerText = GlobalFunctions.StringFormat(this.AmountPurchase, "0.00");
                    doc.GetElementsByTagName("Authorize")[0].InnerText = GlobalFunctions.StringFormat(this.AmountAuthorize, "0.00");

                }
                catch (Exception es)
                {
                    GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                    GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);

                }
                doc.Save(filename);
            }
            catch (Exception es)
            {
                GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
            }
        }

        /// <summary>
        /// Builds the capture from the stored row for InvoiceID rather than from the public fields.
        /// The stored AcctNo is decrypted with TripleDES before it goes into the request.
        /// </summary>
        public void PreAuthCaptureK()
        {
            Method = "PreAuthCapture";

            try
            {

                XmlDocument doc = new XmlDocument();
                string filename = GlobalLib.GetPath("XML\\KeyIn\\" + Method + ".xml");
                doc.Load(filename);
                // The connection is closed straight after the read; DTTemp holds the row for the
                // rest of the method.
                IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                string sql = "Select InvoiceID,AcctNo,ExpDate,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where InvoiceID =" + InvoiceID;
                DataTable DTTemp = new DataTable();
                DTTemp = GlobalLib.TableFill(DB, sql, null);
                DB.Close();
                TripleDES des = new TripleDES();
                // Only the first row is used when several rows share the InvoiceID.
                if (DTTemp.Rows.Count > 0)
                {
                    
                    try
                    {
                        setServerInfo(doc);
                        doc.GetElementsByTagName("InvoiceNo")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["InvoiceID"]);
                        // The reply branches store AcctNo through TripleDES.Encrypt, so it is
                        // decrypted here before being sent.
                        doc.GetElementsByTagName("AcctNo")[0].InnerText = des.Decrypt(Convert.ToString(DTTemp.Rows[0]["AcctNo"]));
                        doc.GetElementsByTagName("CardType")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["CardType"]);
                        doc.GetElementsByTagName("ExpDate")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["ExpDate"]);
                        doc.GetElementsByTagName("Purchase")[0].InnerText = GlobalFunctions.StringFormat(Convert.ToDouble(DTTemp.Rows[0]["AmountPurchase"]), "0.00");
                        doc.GetElementsByTagName("Authorize")[0].InnerText = GlobalFunctions.StringFormat(Convert.ToDouble(DTTemp.Rows[0]["AmountAuthorize"]), "0.00");

                        doc.GetElementsByTagName("Gratuity")[0].InnerText = GlobalFunctions.StringFormat(Convert.ToDouble(DTTemp.Rows[0]["AmountGratuity"]), "0.00");
                        doc.GetElementsByTagName("Tax")[0].InnerText = GlobalFunctions.StringFormat(Convert.ToDouble(DTTemp.Rows[0]["AmountTax"]), "0.00");
                        doc.GetElementsByTagName("RefNo")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["RefNo"]);
                        doc.GetElementsByTagName("AuthCode")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["AuthCode"]);
                        doc.GetElementsByTagName("AcqRefData")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["AcqRefData"]);
                    }
                    catch (Exception es)
                    {
                        GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                        GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
                    }
                    // Saved only on the row-found path. When no row exists, the message box is
                    // shown and the file still holds the previous PreAuthCapture request, which a
                    // following ReadXmlFileK returns.
                    doc.Save(filename);

                }
                else
                {
                    MessageBox.Show("There is no record to be captured!!");

                };

            }
            catch (Exception es)
            {
                GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
            }
        }

        /// <summary>
        /// Swipe capture built from the stored row. The decrypted Track2 replaces AcctNo and
        /// ExpDate, and the same tax, gratuity and code columns are copied.
        /// </summary>
        public void PreAuthCaptureW()
        {
            Method = "PreAuthCapture";

            try
            {

                XmlDocument doc = new XmlDocument();
                string filename = GlobalLib.GetPath("XML\\Swipe\\" + Method + ".xml");
                doc.Load(filename);
                IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                string sql = "Select InvoiceID,Track2,AcctNo,ExpDate,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where InvoiceID =" + InvoiceID;
                DataTable DTTemp = new DataTable();
                DTTemp = GlobalLib.TableFill(DB, sql, null);
                DB.Close();
                TripleDES des = new TripleDES();
                if (DTTemp.Rows.Count > 0)
                {
                    try
                    {
                        setServerInfo(doc);
                        doc.GetElementsByTagName("InvoiceNo")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["InvoiceID"]);
                        // The stored Track2 is decrypted the same way the key-in path decrypts
                        // AcctNo.
                        doc.GetElementsByTagName("Track2")[0].InnerText = des.Decrypt(Convert.ToString(DTTemp.Rows[0]["Track2"]));
                        doc.GetElementsByTagName("CardType")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["CardType"]);
                        doc.GetElementsByTagName("Purchase")[0].InnerText = GlobalFunctions.StringFormat(Convert.ToDouble(DTTemp.Rows[0]["AmountPurchase"]), "0.00");
                        doc.GetElementsByTagName("Authorize")[0].InnerText = GlobalFunctions.StringFormat(Convert.ToDouble(DTTemp.Rows[0]["AmountAuthorize"]), "0.00");
                        doc.GetElementsByTagName("Gratuity")[0].InnerText = GlobalFunctions.StringFormat(Convert.ToDouble(DTTemp.Rows[0]["AmountGratuity"]), "0.00");
                        doc.GetElementsByTagName("Tax")[0].InnerText = GlobalFunctions.StringFormat(Convert.ToDouble(DTTemp.Rows[0]["AmountTax"]), "0.00");
                        doc.GetElementsByTagName("RefNo")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["RefNo"]);
                        doc.GetElementsByTagName("AuthCode")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["AuthCode"]);
                        doc.GetElementsByTagName("AcqRefData")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["AcqRefData"]);
                    }
                    catch (Exception es)
                    {
                        GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                        GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
                    }
                    doc.Save(filename);
                }
                else
                {
                    MessageBox.Show("There is no record to be captured!!");

                };

            }
            catch (Exception es)
            {
                GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
            }
        }

        /// <summary>
        /// Fills the key-in Sale template from the fields. Purchase is the only amount written, so
        /// Authorize and Gratuity keep whatever the file last held.
        /// </summary>
        public void SaleK()
        {
            Method = "Sale";

            try
            {
                XmlDocument doc = new XmlDocument();
                string filename = GlobalLib.GetPath("XML\\KeyIn\\" + Method + ".xml");
                doc.Load(filename);
                try
                {
                    setServerInfo(doc);
                    // Read only to make the call throw when the template lacks TStream or
                    // Transaction; the exception skips the assignments below, but the file is
                    // still saved.
                    string MethodTran = doc["TStream"]["Transaction"].InnerText;

                    doc.GetElementsByTagName("InvoiceNo")[0].InnerText = InvoiceID.ToString();
                    doc.GetElementsByTagName("RefNo")[0].InnerText = this.RefNo;
                    doc.GetElementsByTagName("AcctNo")[0].InnerText = this.ACcountNum;
                    doc.GetElementsByTagName("ExpDate")[0].InnerText = this.ExpDate;
                    doc.GetElementsByTagName("Purchase")[0].InnerText = GlobalFunctions.StringFormat(this.AmountPurchase, "0.00");
                    doc.GetElementsByTagName("Address")[0].InnerText = AvsAddress;
                    doc.GetElementsByTagName("Zip")[0].InnerText = this.AvsZip;
                    doc.GetElementsByTagName("CVVData")[0].InnerText = this.CVVData;
                }
                catch (Exception es)
                {
                    GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                    GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
                }
                doc.Save(filename);

            }
            catch (Exception es)
            {
                GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
            }
        }

        /// <summary>
        /// Chooses between two swipe templates. With no Track2 it fills SaleAcc.xml with account
        /// number and expiry; otherwise it fills Sale.xml with the track data. Method stays Sale on
        /// both paths.
        /// </summary>
        public void SaleW()
        {
            Method = "Sale";
            MethodAcc = "SaleAcc";

            try
            {
                XmlDocument doc = new XmlDocument();
                XmlDocument doc2 = new XmlDocument();

                string filename = GlobalLib.GetPath("XML\\Swipe\\" + Method + ".xml");
                string filename2 = GlobalLib.GetPath("XML\\Swipe\\" + MethodAcc + ".xml");
                // Both templates are loaded before the branch, so a missing file for either one
                // sends the whole call to the outer catch, even on the path that would not use it.
                doc.Load(filename);
                doc2.Load(filename2);
                // A null Track2 fails the empty-string test without throwing and then matches the
                // null test.
                if (Track2 == ""||Track2==null)
                { 	 
                   try
                    {
                        setServerInfo(doc2);
                        string MethodTran = doc2["TStream"]["Transaction"].InnerText;
 
                        doc2.GetElementsByTagName("InvoiceNo")[0].InnerText = InvoiceID.ToString();
                        doc2.GetElementsByTagName("RefNo")[0].InnerText = RefNo;
                        doc2.GetElementsByTagName("AcctNo")[0].InnerText = ACcountNum;
                        doc2.GetElementsByTagName("ExpDate")[0].InnerText = ExpDate;
                        doc2.GetElementsByTagName("Purchase")[0].InnerText = GlobalFunctions.StringFormat(AmountPurchase,"0.00");
                    }
                    catch (Exception es)
                    {
                        GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                        GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);

                    }
                    // Only the template for the chosen path is written back; the other file on
                    // disk is left as it was.
                    doc2.Save(filename2); 
					
                }
                else
                {
                    try
                    {
                        setServerInfo(doc);
                        string MethodTran = doc["TStream"]["Transaction"].InnerText;
 
                        doc.GetElementsByTagName("InvoiceNo")[0].InnerText = InvoiceID.ToString();
                        doc.GetElementsByTagName("RefNo")[0].InnerText = RefNo;
                        doc.GetElementsByTagName("Track2")[0].InnerText = Track2;
                        doc.GetElementsByTagName("Purchase")[0].InnerText = GlobalFunctions.StringFormat(AmountPurchase,"0.00");
                    }
                    catch (Exception es)
                    { 
					GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                        GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);

                    }
                    doc.Save(filename); 
                }
            }
            catch (Exception es)
            {
                GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
            }
        }

        /// <summary>
        /// Builds the void from the stored row for InvoiceID, carrying over the RefNo and AuthCode
        /// saved from the original approval.
        /// </summary>
        public void VoidSaleK()
        {
            Method = "VoidSale";

            try
            {
                XmlDocument doc = new XmlDocument();
                string filename = GlobalLib.GetPath("XML\\KeyIn\\" + Method + ".xml");

                doc.Load(filename);
                IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                string sql = "Select InvoiceID,AcctNo,ExpDate,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where InvoiceID =" + InvoiceID;
                DataTable DTTemp = new DataTable();
                DTTemp = GlobalLib.TableFill(DB, sql, null);
                DB.Close();
                TripleDES des = new TripleDES();
                if (DTTemp.Rows.Count > 0)
                {
                    try
                    {
                        setServerInfo(doc);
                        doc.GetElementsByTagName("InvoiceNo")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["InvoiceID"]);
                        // Decrypted account number from the stored row. ExpDate and CardType
                        // follow as stored.
                        doc.GetElementsByTagName("AcctNo")[0].InnerText = des.Decrypt(Convert.ToString(DTTemp.Rows[0]["AcctNo"]));
                        doc.GetElementsByTagName("CardType")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["CardType"]);
                        doc.GetElementsByTagName("ExpDate")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["ExpDate"]);
                        doc.GetElementsByTagName("Purchase")[0].InnerText = GlobalFunctions.StringFormat(Convert.ToDouble(DTTemp.Rows[0]["AmountPurchase"]), "0.00");
                        doc.GetElementsByTagName("RefNo")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["RefNo"]);
                        doc.GetElementsByTagName("AuthCode")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["AuthCode"]);
                    }
                    catch (Exception es)
                    {
                        GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                        GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
                    }
                    doc.Save(filename);


                }
                else
                {
                    // Nothing is saved on this path, so the VoidSale template keeps its previous
                    // contents.
                    MessageBox.Show("There is no record to be Voided!!");

                };

            }
            catch (Exception es)
            {
                GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
            }
        }

        /// <summary>
        /// Swipe void from the stored row. Unlike VoidSaleK, it also copies the stored RecordNo
        /// into the request.
        /// </summary>
        public void VoidSaleW()
        {
            Method = "VoidSale";

            try
            {
                XmlDocument doc = new XmlDocument();
                string filename = GlobalLib.GetPath("XML\\Swipe\\" + Method + ".xml");

                doc.Load(filename);
                IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                string sql = "Select InvoiceID,Track2,AcctNo,ExpDate,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where InvoiceID =" + InvoiceID;
                DataTable DTTemp = new DataTable();
                DTTemp = GlobalLib.TableFill(DB, sql, null);
                DB.Close();
                TripleDES des = new TripleDES();
                if (DTTemp.Rows.Count > 0)
                {
                    try
                    {
                        setServerInfo(doc);
                        doc.GetElementsByTagName("InvoiceNo")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["InvoiceID"]);
                        // The decrypted Track2 takes the place of the account and expiry that the
                        // key-in void sends.
                        doc.GetElementsByTagName("Track2")[0].InnerText = des.Decrypt(Convert.ToString(DTTemp.Rows[0]["Track2"]));
                        doc.GetElementsByTagName("RecordNo")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["RecordNo"]);
                        doc.GetElementsByTagName("CardType")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["CardType"]);
                        doc.GetElementsByTagName("Purchase")[0].InnerText = GlobalFunctions.StringFormat(Convert.ToDouble(DTTemp.Rows[0]["AmountPurchase"]), "0.00");
                        doc.GetElementsByTagName("RefNo")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["RefNo"]);
                        doc.GetElementsByTagName("AuthCode")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["AuthCode"]);
                    }
                    catch (Exception es)
                    {
                        GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                        GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
                    }

                    doc.Save(filename);


                }
                else
                {
                    MessageBox.Show("There is no record to be Voided!!");

                };

            }
            catch (Exception es)
            {
                GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
            }
        }

        /// <summary>
        /// Card data comes from the stored row for InvoiceID, but the amount comes from
        /// AmountPurchase, and InvoiceNo and RefNo both take InvoiceID2. A caller must therefore
        /// set InvoiceID, InvoiceID2 and AmountPurchase before calling.
        /// </summary>
        public void ReturnK()
        {
            Method = "Return";

            try
            {
                XmlDocument doc = new XmlDocument();
                string filename = GlobalLib.GetPath("XML\\KeyIn\\" + Method + ".xml");

                doc.Load(filename);
                IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                string sql = "Select InvoiceID,AcctNo,ExpDate,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where InvoiceID =" + InvoiceID;
                DataTable DTTemp = new DataTable();
                DTTemp = GlobalLib.TableFill(DB, sql, null);
                DB.Close();
                // Returns before saving, so the Return template on disk is unchanged and the
                // message box is the only visible result.
                if (DTTemp.Rows.Count == 0)
                {
                    MessageBox.Show("There is no record to be returned!!");
                    return;
                }
                TripleDES des = new TripleDES();
                try
                {
                    setServerInfo(doc);
                    doc.GetElementsByTagName("CardType")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["CardType"]);
                    doc.GetElementsByTagName("AcctNo")[0].InnerText = des.Decrypt(Convert.ToString(DTTemp.Rows[0]["AcctNo"]));
                    doc.GetElementsByTagName("ExpDate")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["ExpDate"]);
                    doc.GetElementsByTagName("Purchase")[0].InnerText = GlobalFunctions.StringFormat(AmountPurchase, "0.00");
                    doc.GetElementsByTagName("InvoiceNo")[0].InnerText = InvoiceID2.ToString();
                    // RefNo is set to the invoice number itself, not to the stored RefNo that the
                    // void and capture builders copy.
                    doc.GetElementsByTagName("RefNo")[0].InnerText = InvoiceID2.ToString();
                }
                catch (Exception es)
                {
                    GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                    GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
                }

                doc.Save(filename);



            }
            catch (Exception es)
            {
                GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
            }
        }

        /// <summary>
        /// Swipe return with the stored Track2. There is no row-count check here: with no matching
        /// row, Rows[0] throws inside the inner try, the error is logged, and the template is saved
        /// with only the server info refreshed.
        /// </summary>
        public void ReturnW()
        {
            Method = "Return";

            try
            {
                XmlDocument doc = new XmlDocument();
                string filename = GlobalLib.GetPath("XML\\Swipe\\" + Method + ".xml");

                doc.Load(filename);
                IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                string sql = "Select InvoiceID,AcctNo,Track2,ExpDate,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where InvoiceID =" + InvoiceID;
                DataTable DTTemp = new DataTable();
                DTTemp = GlobalLib.TableFill(DB, sql, null);
                DB.Close();
                TripleDES des = new TripleDES();
                try
                {

                    setServerInfo(doc);

                    doc.GetElementsByTagName("CardType")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["CardType"]);
                    doc.GetElementsByTagName("Track2")[0].InnerText = des.Decrypt(Convert.ToString(DTTemp.Rows[0]["Track2"]));
                    // As in ReturnK, the amount comes from the AmountPurchase field and the
                    // invoice number from InvoiceID2.
                    doc.GetElementsByTagName("Purchase")[0].InnerText = GlobalFunctions.StringFormat(AmountPurchase, "0.00");
                    doc.GetElementsByTagName("InvoiceNo")[0].InnerText = InvoiceID2.ToString();
                    doc.GetElementsByTagName("RefNo")[0].InnerText = InvoiceID2.ToString();
                }
                catch (Exception es)
                {
                    GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                    GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
                }
                doc.Save(filename);
            }
            catch (Exception es)
            {
                GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
            }
        }

        /// <summary>
        /// Builds the key-in VoidReturn from the stored row, sending its RefNo and AuthCode along
        /// with the decrypted account number.
        /// </summary>
        public void VoidReturnK()
        {
            Method = "VoidReturn";

            try
            {
                XmlDocument doc = new XmlDocument();
                string filename = GlobalLib.GetPath("XML\\KeyIn\\" + Method + ".xml");

                doc.Load(filename);
                IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                string sql = "Select InvoiceID,AcctNo,ExpDate,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where InvoiceID =" + InvoiceID;
                DataTable DTTemp = new DataTable();
                DTTemp = GlobalLib.TableFill(DB, sql, null);
                DB.Close();
                TripleDES des = new TripleDES();
                if (DTTemp.Rows.Count > 0)
                {
                    try
                    {
                        setServerInfo(doc);
                        doc.GetElementsByTagName("InvoiceNo")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["InvoiceID"]);
                        doc.GetElementsByTagName("AcctNo")[0].InnerText = des.Decrypt(Convert.ToString(DTTemp.Rows[0]["AcctNo"]));
                        doc.GetElementsByTagName("CardType")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["CardType"]);
                        doc.GetElementsByTagName("ExpDate")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["ExpDate"]);
                        doc.GetElementsByTagName("Purchase")[0].InnerText = GlobalFunctions.StringFormat(Convert.ToDouble(DTTemp.Rows[0]["AmountPurchase"]), "0.00");
                        doc.GetElementsByTagName("RefNo")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["RefNo"]);
                        doc.GetElementsByTagName("AuthCode")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["AuthCode"]);
                    }
                    catch (Exception es)
                    {
                        GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                        GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);

                    };

                    // Saved only when the row exists; the else path shows a message and leaves the
                    // file untouched.
                    doc.Save(filename);

                }
                else
                {
                    MessageBox.Show("There is no record to be Voided!!");
                };

            }
            catch (Exception es)
            {
                GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
            }
        }

        /// <summary>
        /// Swipe VoidReturn: the decrypted Track2 replaces the account number and expiry.
        /// </summary>
        public void VoidReturnW()
        {
            Method = "VoidReturn";

            try
            {
                XmlDocument doc = new XmlDocument();
                string filename = GlobalLib.GetPath("XML\\Swipe\\" + Method + ".xml");

                doc.Load(filename);
                IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                string sql = "Select InvoiceID,AcctNo,Track2,ExpDate,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where InvoiceID =" + InvoiceID;
                DataTable DTTemp = new DataTable();
                DTTemp = GlobalLib.TableFill(DB, sql, null);
                DB.Close();
                TripleDES des = new TripleDES();
                if (DTTemp.Rows.Count > 0)
                {
                    try
                    {
                        setServerInfo(doc);
                        doc.GetElementsByTagName("InvoiceNo")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["InvoiceID"]);
                        doc.GetElementsByTagName("Track2")[0].InnerText = des.Decrypt(Convert.ToString(DTTemp.Rows[0]["Track2"]));
                        doc.GetElementsByTagName("CardType")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["CardType"]);
                        doc.GetElementsByTagName("Purchase")[0].InnerText = GlobalFunctions.StringFormat(Convert.ToDouble(DTTemp.Rows[0]["AmountPurchase"]), "0.00");
                        doc.GetElementsByTagName("RefNo")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["RefNo"]);
                        doc.GetElementsByTagName("AuthCode")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["AuthCode"]);
                    }
                    catch (Exception es)
                    {
                        GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                        GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);

                    }
                    doc.Save(filename);


                }
                else
                {
                    MessageBox.Show("There is no record to be Voided!!");
                };

            }
            catch (Exception es)
            {
                GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
            }
        }

        /// <summary>
        /// Builds the key-in Adjust from the stored row. The gratuity element is first filled from
        /// AmountGratuity, or 0.00 if formatting fails.
        /// </summary>
        public void AdjustK()
        {
            Method = "Adjust";

            try
            {
                XmlDocument doc = new XmlDocument();
                string filename = GlobalLib.GetPath("XML\\KeyIn\\" + Method + ".xml");

                doc.Load(filename);
                IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                string sql = "Select InvoiceID,AcctNo,ExpDate,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where InvoiceID =" + InvoiceID;
                DataTable DTTemp = new DataTable();
                DTTemp = GlobalLib.TableFill(DB, sql, null);
                DB.Close();
                try
                {
                    // Written before the row check. On the row-found path, the assignment further
                    // down replaces it with the stored AmountGratuity.
                    doc.GetElementsByTagName("Gratuity")[0].InnerText = GlobalFunctions.StringFormat(this.AmountGratuity, "0.00");
                }
                catch (Exception)
                {
                    // If the first write failed because the Gratuity element is missing, this
                    // write throws as well, and the outer catch logs it.
                    doc.GetElementsByTagName("Gratuity")[0].InnerText = "0.00";
                }
                // Returns without saving, so the gratuity written above never reaches the file.
                if (DTTemp.Rows.Count == 0)
                {
                    MessageBox.Show("There is no record to be adjusted!!");
                    return;
                }
                TripleDES des = new TripleDES();
                try
                {


                    setServerInfo(doc);
                    doc.GetElementsByTagName("CardType")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["CardType"]);
                    doc.GetElementsByTagName("AcctNo")[0].InnerText = des.Decrypt(Convert.ToString(DTTemp.Rows[0]["AcctNo"]));
                    doc.GetElementsByTagName("ExpDate")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["ExpDate"]);
                    // The stored purchase and gratuity are sent, together with the stored
                    // InvoiceID, RefNo and AuthCode, so the adjust refers to the original
                    // approval.
                    doc.GetElementsByTagName("Purchase")[0].InnerText = GlobalFunctions.StringFormat(Convert.ToDouble(DTTemp.Rows[0]["AmountPurchase"]), "0.00");
                    doc.GetElementsByTagName("Gratuity")[0].InnerText = GlobalFunctions.StringFormat(Convert.ToDouble(DTTemp.Rows[0]["AmountGratuity"]), "0.00");
                    doc.GetElementsByTagName("InvoiceNo")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["InvoiceID"]);
                    doc.GetElementsByTagName("RefNo")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["RefNo"]);
                    doc.GetElementsByTagName("AuthCode")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["AuthCode"]);
                }
                catch (Exception es)
                {
                    GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                    GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
                }
                doc.Save(filename);



            }
            catch (Exception es)
            {
                GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
            }
        }

        /// <summary>
        /// Swipe Adjust, with no row-count check. An empty result makes Rows[0] throw after
        /// setServerInfo has run; the error is logged, and the file is saved with refreshed server
        /// info and the gratuity from AmountGratuity.
        /// </summary>
        public void AdjustW()
        {
            Method = "Adjust";

            try
            {
                XmlDocument doc = new XmlDocument();
                string filename = GlobalLib.GetPath("XML\\Swipe\\" + Method + ".xml");

                doc.Load(filename);
                IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                string sql = "Select InvoiceID,AcctNo,Track2,ExpDate,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where InvoiceID =" + InvoiceID;
                DataTable DTTemp = new DataTable();
                DTTemp = GlobalLib.TableFill(DB, sql, null);
                DB.Close();
                try
                {
                    doc.GetElementsByTagName("Gratuity")[0].InnerText = GlobalFunctions.StringFormat(this.AmountGratuity, "0.00");
                }
                catch (Exception)
                {
                    doc.GetElementsByTagName("Gratuity")[0].InnerText = "0.00";
                }

                TripleDES des = new TripleDES();
                try
                {
                    setServerInfo(doc);
                    doc.GetElementsByTagName("CardType")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["CardType"]);
                    // The decrypted Track2 is sent in place of the account number and expiry used
                    // by AdjustK.
                    doc.GetElementsByTagName("Track2")[0].InnerText = des.Decrypt(Convert.ToString(DTTemp.Rows[0]["Track2"]));
                    doc.GetElementsByTagName("Purchase")[0].InnerText = GlobalFunctions.StringFormat(Convert.ToDouble(DTTemp.Rows[0]["AmountPurchase"]), "0.00");
                    doc.GetElementsByTagName("Gratuity")[0].InnerText = GlobalFunctions.StringFormat(Convert.ToDouble(DTTemp.Rows[0]["AmountGratuity"]), "0.00");
                    doc.GetElementsByTagName("InvoiceNo")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["InvoiceID"]);
                    doc.GetElementsByTagName("RefNo")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["RefNo"]);
                    doc.GetElementsByTagName("AuthCode")[0].InnerText = Convert.ToString(DTTemp.Rows[0]["AuthCode"]);
                }
                catch (Exception es)
                {
                    GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                    GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
                };

                doc.Save(filename);
            }
            catch (Exception es)
            {
                GlobalFunctions.WriteWarningLog("Error Message:" + es.Message);
                GlobalFunctions.WriteWarningLog("Error Message:" + es.StackTrace);
            }
        }

        /// <summary>
        /// Reads the key-in template named by Method, which is the request the last key-in builder
        /// saved. A copy with the card elements masked goes to the debug log.
        /// </summary>
        public string ReadXmlFileK()
        {
            string filename = GlobalLib.GetPath("XML\\KeyIn\\" + Method + ".xml");
            string content = "";

            // Nothing here catches errors: a missing file makes the StreamReader constructor throw
            // to the caller.
            System.IO.StreamReader er = new System.IO.StreamReader(filename);
            string str;
            // CRLF is appended to every read, including the final null one. A two-line file a, b
            // therefore returns a\r\nb\r\n\r\n.
            do
            {
                str = er.ReadLine();
                content += str + "\r\n";
            }
            while (str != null);
            er.Close();
            GlobalFunctions.WriteDebugLog("Keyin request: " + MaskCardData(content));
            return content;
        }

        /// <summary>
        /// The same read for the swipe folder. The masked copy goes to CNN.CreditLogFile through
        /// WriteLog instead of the debug log.
        /// </summary>
        public string ReadXmlFileW()
        {
            string filename = GlobalLib.GetPath("XML\\Swipe\\" + Method + ".xml");
            string content = "";

            System.IO.StreamReader er = new System.IO.StreamReader(filename);
            string str;
            do
            {
                str = er.ReadLine();
                content += str + "\r\n";
            }
            while (str != null);
            er.Close();
            GlobalFunctions.WriteLog("Swipe request: " + MaskCardData(content),CNN.CreditLogFile);

            return content;
        }

        /// <summary>
        /// Replaces the text of each AcctNo, Track2, CVVData and ExpDate element with four
        /// asterisks. The \1 back-reference makes the closing tag match the opening one, so
        /// &lt;CVVData&gt;123&lt;/CVVData&gt; becomes &lt;CVVData&gt;****&lt;/CVVData&gt;. [^&lt;]*
        /// stops at the next tag, so an element with attributes or with child markup is not
        /// changed.
        /// </summary>
        private static string MaskCardData(string content)
        {
            return Regex.Replace(content, "<(AcctNo|Track2|CVVData|ExpDate)>[^<]*</\\1>", "<$1>****</$1>");
        }

        private static void UpdateWithParameters(IDbConnection DB, string sql, params object[] nameValues)
        {
            using (IDbCommand cmd = DB.CreateCommand())
            {
                cmd.CommandText = sql;
                for (int i = 0; i + 1 < nameValues.Length; i += 2)
                {
                    IDbDataParameter p = cmd.CreateParameter();
                    p.ParameterName = (string)nameValues[i];
                    // A null value is replaced by string.Empty, so the column receives an empty
                    // string rather than NULL.
                    p.Value = nameValues[i + 1] ?? string.Empty;
                    cmd.Parameters.Add(p);
                }
                // Opens the connection only when it is not already open. The connection is left
                // open, and the calling branch closes it with DB.Close.
                if (DB.State != ConnectionState.Open)
                    DB.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Parses a key-in reply and updates credittransinfomps according to Method, which must
        /// still hold the value the builder set. The branches are separate if statements that test
        /// one value, so at most one runs. LoadXml and the CmdStatus lookup are not guarded:
        /// malformed XML or a missing CmdStatus throws to the caller.
        /// </summary>
        public void SaveCreditTransInfoK(string ReturnStr)
        {
            CreditTransactionResponse ctr = new CreditTransactionResponse();

            GlobalFunctions.WriteLog(" Reponse for keyin from server: " + ReturnStr, CNN.CreditLogFile);
            // PreAuth: on approval, store a new row combining what was sent with what the reply
            // returned.
            if (this.Method == "PreAuth")
            {
                this.responseDetail = "";
                XmlDocument xmlRespond = new XmlDocument();
                xmlRespond.LoadXml(ReturnStr);
                if (xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText == "Approved")
                {
                    this.Result = true;
                    TripleDES des = new TripleDES();
                    XmlDocument doc = new XmlDocument();
                    // Re-reads the saved request to recover what was sent. If the file cannot be
                    // loaded, doc stays empty and each lookup below falls back to the matching
                    // field.
                    try
                    {
                        string filename = GlobalLib.GetPath("XML\\KeyIn\\" + this.Method + ".xml");
                        doc.Load(filename);
                    }
                    catch { }
                    // This local hides the InvoiceID field for the rest of the branch. The select
                    // and insert use it, and this.InvoiceID serves only as the fallback.
                    int InvoiceID;
                    try
                    {
                        InvoiceID = int.Parse(doc.GetElementsByTagName("InvoiceNo")[0].InnerText);
                    }
                    catch
                    {
                        InvoiceID = this.InvoiceID;
                    }
                    String acctno;
                    try
                    {
                        // The account number read from the request is encrypted before storage; if
                        // reading fails, the ACcountNum field is used as it stands.
                        acctno = des.Encrypt(doc.GetElementsByTagName("AcctNo")[0].InnerText);
                    }
                    catch
                    {
                        acctno = this.ACcountNum;
                    }
                    // This local hides the ExpDate field; the value from the request wins, and the
                    // field is the fallback.
                    String ExpDate;
                    try
                    {
                        ExpDate = doc.GetElementsByTagName("ExpDate")[0].InnerText;
                    }
                    catch
                    {
                        ExpDate = this.ExpDate;
                    }
                    try
                    {
                        // Assigns the field itself, so after the call AvsZip holds the zip that
                        // was sent.
                        this.AvsZip = doc.GetElementsByTagName("Zip")[0].InnerText;

                    }
                    catch
                    {
                        this.AvsZip = this.AvsZip;
                    }
                    String CardType;
                    try
                    {
                        // CardType, Purchase, Authorize and TranCode prefer the reply's values.
                        // The fallbacks come from the fields, with Method standing in for
                        // TranCode.
                        CardType = xmlRespond.GetElementsByTagName("CardType")[0].InnerText;
                    }
                    catch
                    {
                        CardType = this.CardType;
                    }
                    String Purchase;
                    try
                    {
                        Purchase = xmlRespond.GetElementsByTagName("Purchase")[0].InnerText;
                    }
                    catch
                    {
                        Purchase = GlobalFunctions.StringFormat(this.AmountPurchase, "0.00");
                    }
                    string Authorize;
                    try
                    {
                        Authorize = xmlRespond.GetElementsByTagName("Authorize")[0].InnerText;
                    }
                    catch
                    {
                        Authorize = GlobalFunctions.StringFormat(this.AmountAuthorize, "0.00");
                    }
                    string TranCode;
                    try
                    {
                        TranCode = xmlRespond.GetElementsByTagName("TranCode")[0].InnerText;
                    }
                    catch
                    {
                        TranCode = this.Method;
                    }
                    // This is the field, not a local, so the approval code remains readable on the
                    // instance after the call.
                    AuthCode = string.Empty;
                    string AcqRefData = string.Empty;
                    string RecordNo = string.Empty;
                    string AVSResult = string.Empty;
                    string CVVResult = string.Empty;
                    string RefNo = string.Empty;
                    string OperatorID = string.Empty;
                    // Each optional reply value has its own try, so one missing element leaves
                    // only that value empty and the rest are still read.
                    try
                    {
                        this.AuthCode = xmlRespond.GetElementsByTagName("AuthCode")[0].InnerText;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        AcqRefData = xmlRespond.GetElementsByTagName("AcqRefData")[0].InnerText;

                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        RecordNo = xmlRespond.GetElementsByTagName("RecordNo")[0].InnerText;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        AVSResult = xmlRespond.GetElementsByTagName("AvsResult")[0].InnerText;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        CVVResult = xmlRespond.GetElementsByTagName("CVVResult")[0].InnerText;

                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        RefNo = xmlRespond.GetElementsByTagName("RefNo")[0].InnerText;

                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        OperatorID = xmlRespond.GetElementsByTagName("OperatorID")[0].InnerText;

                    }
                    catch (Exception)
                    {
                    }
                    IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                    // Checks whether a row already uses this InvoiceID before inserting under it.
                    string sqlStr = "select InvoiceID , TimStamp from credittransinfomps where InvoiceID = " + InvoiceID;
                    DataTable DTTemp = new DataTable();
                    DTTemp = GlobalLib.TableFill(DB, sqlStr, null);
                    if (DTTemp.Rows.Count > 0)
                    {

                        // Gives the existing row the id returned by CNN.GetMaxMPSInvoiceID,
                        // rewrites TimStamp with the row's own earlier value, and marks it
                        // PreAuthCapture and captured. This frees InvoiceID for the insert below.
                        sqlStr = "update credittransinfomps  set InvoiceID = "
                        + CNN.GetMaxMPSInvoiceID(DB).ToString().Trim() + " , TimStamp = "
                        + CNN.GetDateStr(Convert.ToDateTime(DTTemp.Rows[0]["TimStamp"].ToString()))
                        + " , TranCode = 'PreAuthCapture' , IsCaptured = 1   where InvoiceID = " + InvoiceID;
                        GlobalLib.UpdateDB(DB, sqlStr, null);

                    }
                    try
                    {
                        // The new row gets TimStamp current_timestamp and the gratuity as literal
                        // formatted text; every other value goes through UpdateWithParameters.
                        sqlStr = "insert into credittransinfomps(InvoiceID, AcctNo, ExpDate, CardType, AmountPurchase, AmountAuthorize, AmountGratuity,TimStamp, AvsZip, TranCode, AuthCode, AcqRefData, RecordNo, OperatorID, AvsResult, RefNo, CVVResult) values("
                      + InvoiceID + ",@AcctNo,@ExpDate,@CardType,@Purchase,@Authorize,"
                                    + GlobalFunctions.StringFormat(this.AmountGratuity, "0.00") + " ,current_timestamp,@AvsZip,@TranCode,@AuthCode,@AcqRefData"
                         + ",@RecordNo,@OperatorID,@AvsResult,@RefNo,@CVVResult)";
                        UpdateWithParameters(DB, sqlStr, "@AcctNo", acctno, "@ExpDate", ExpDate, "@CardType", CardType, "@Purchase", Purchase, "@Authorize", Authorize,
                            "@AvsZip", this.AvsZip, "@TranCode", TranCode, "@AuthCode", AuthCode, "@AcqRefData", AcqRefData, "@RecordNo", RecordNo,
                            "@OperatorID", OperatorID, "@AvsResult", AVSResult, "@RefNo", RefNo, "@CVVResult", CVVResult);
                    }
                    catch (System.Exception)
                    {
                        // On a failed insert, the re-key update and the insert are tried once
                        // more. This reads DTTemp.Rows[0], so when no earlier row existed it
                        // throws, and nothing here catches it.
                        sqlStr = "update credittransinfomps  set InvoiceID = "
                        + CNN.GetMaxMPSInvoiceID(DB).ToString().Trim() + " , TimStamp = "
                        + CNN.GetDateStr(Convert.ToDateTime(DTTemp.Rows[0]["TimStamp"].ToString()))
                        + " , TranCode = 'PreAuthCapture' , IsCaptured = 1   where InvoiceID = " + InvoiceID;
                        GlobalLib.UpdateDB(DB, sqlStr, null);
                        sqlStr = "insert into credittransinfomps(InvoiceID, AcctNo, ExpDate, CardType, AmountPurchase, AmountAuthorize, AmountGratuity,TimStamp, AvsZip, TranCode, AuthCode, AcqRefData, RecordNo, OperatorID, AvsResult, RefNo, CVVResult) values("
                                    + InvoiceID + ",@AcctNo,@ExpDate,@CardType,@Purchase,@Authorize,"
                                                + GlobalFunctions.StringFormat(AmountGratuity, "0.00") + " ,current_timestamp,@AvsZip,@TranCode,@AuthCode,@AcqRefData"
                                     + ",@RecordNo,@OperatorID,@AvsResult,@RefNo,@CVVResult)";
                        UpdateWithParameters(DB, sqlStr, "@AcctNo", acctno, "@ExpDate", ExpDate, "@CardType", CardType, "@Purchase", Purchase, "@Authorize", Authorize,
                            "@AvsZip", this.AvsZip, "@TranCode", TranCode, "@AuthCode", AuthCode, "@AcqRefData", AcqRefData, "@RecordNo", RecordNo,
                            "@OperatorID", OperatorID, "@AvsResult", AVSResult, "@RefNo", RefNo, "@CVVResult", CVVResult);
                    }
                    DB.Close();

                }
                else
                {
                    // The failure text joins CmdStatus and TextResponse; a missing TextResponse
                    // throws to the caller.
                    this.responseDetail = xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText + " : " + xmlRespond.GetElementsByTagName("TextResponse")[0].InnerText;
                    this.Result = false;
                }
            }

            // Batch replies count as good on Success rather than Approved. The parsed result goes
            // to creditTransactionResponseInfo, and no table row is written.
            if (this.Method == "BatchClose")
            {
                this.responseDetail = "";
                XmlDocument xmlRespond = new XmlDocument();
                xmlRespond.LoadXml(ReturnStr);
                if (xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText == "Success")
                {
                    this.Result = true;
                    AbstractCreditCardXml cardXml = new BatchCCXml();
                    creditTransactionResponseInfo = cardXml.parseXml(xmlRespond);
                }
                else
                {
                    this.responseDetail = xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText + " : " + xmlRespond.GetElementsByTagName("TextResponse")[0].InnerText;
                    this.Result = false;
                }
            }
            // PreAuthCapture updates the existing row instead of inserting one.
            if (this.Method == "PreAuthCapture")
            {
                this.responseDetail = "";
                XmlDocument xmlRespond = new XmlDocument();
                xmlRespond.LoadXml(ReturnStr);
                if (xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText == "Approved")
                {
                    this.Result = true;
                    XmlDocument doc = new XmlDocument();
                    string filename = GlobalLib.GetPath("XML\\KeyIn\\" + this.Method + ".xml");
                    // Loaded without a try, so a missing template file throws to the caller even
                    // after an approval.
                    doc.Load(filename);

                    // Starts at 0 and is taken from the reply's InvoiceNo. If that element is
                    // absent or not numeric, the update below targets InvoiceID = 0.
                    int InvoiceID = 0;
                    string RefNo = string.Empty;
                    string RecordNo = string.Empty;
                    // Gratuity and Tax default to 0.00 when the reply omits them, so those columns
                    // are set to zero rather than left unchanged.
                    string Gratuity = "0.00";
                    string Tax = "0.00";
                    AuthCode = string.Empty;
                    try
                    {
                        InvoiceID = int.Parse(xmlRespond.GetElementsByTagName("InvoiceNo")[0].InnerText);
                    }
                    catch (System.Exception) { }
                    try
                    {
                        RefNo = xmlRespond.GetElementsByTagName("RefNo")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        RecordNo = xmlRespond.GetElementsByTagName("RecordNo")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        Gratuity = xmlRespond.GetElementsByTagName("Gratuity")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        AuthCode = xmlRespond.GetElementsByTagName("AuthCode")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        Tax = xmlRespond.GetElementsByTagName("Tax")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                    // Marks the row captured and records the reply's gratuity, tax, codes and
                    // TranCode PreAuthCapture; values missing from the reply are written as empty
                    // strings.
                    string sqlStr = "update credittransinfomps set IsCaptured = true " +
                                    ",AmountGratuity = @Gratuity" +
                                    ",AmountTax = @Tax" +
                                    ",AuthCode = @AuthCode" +
                                    ",RefNo = @RefNo" +
                                    ",RecordNo = @RecordNo" +
                                    ",TranCode = 'PreAuthCapture' where InvoiceID = " + InvoiceID;
                    UpdateWithParameters(DB, sqlStr, "@Gratuity", Gratuity, "@Tax", Tax, "@AuthCode", AuthCode, "@RefNo", RefNo, "@RecordNo", RecordNo);
                    DB.Close();


                }
                else
                {
                    this.responseDetail = xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText + " : " + xmlRespond.GetElementsByTagName("TextResponse")[0].InnerText;
                    this.Result = false;
                }
            }
            // Sale follows the same steps as the PreAuth branch, reading the saved key-in Sale
            // request for invoice, account, expiry and zip.
            if (this.Method == "Sale")
            {
                this.responseDetail = "";
                XmlDocument xmlRespond = new XmlDocument();
                xmlRespond.LoadXml(ReturnStr);
                if (xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText == "Approved")
                {
                    TripleDES des = new TripleDES();
                    this.Result = true;
                    XmlDocument doc = new XmlDocument();

                    // A failed load leaves doc empty, and every value below then falls back to its
                    // field.
                    try
                    {
                        String filename = GlobalLib.GetPath("XML\\KeyIn\\" + this.Method + ".xml");
                        doc.Load(filename);
                    }
                    catch { }
                    int InvoiceID;
                    try
                    {
                        InvoiceID = int.Parse(doc.GetElementsByTagName("InvoiceNo")[0].InnerText);
                    }
                    catch
                    {
                        InvoiceID = this.InvoiceID;
                    }
                    String acctno;
                    try
                    {
                        acctno = des.Encrypt(doc.GetElementsByTagName("AcctNo")[0].InnerText);
                    }
                    catch
                    {
                        acctno = this.ACcountNum;
                    }
                    String ExpDate;
                    try
                    {
                        ExpDate = doc.GetElementsByTagName("ExpDate")[0].InnerText;
                    }
                    catch
                    {
                        ExpDate = this.ExpDate;
                    }
                    try
                    {
                        // Updates the AvsZip field from the request, just as the PreAuth branch
                        // does.
                        this.AvsZip = doc.GetElementsByTagName("Zip")[0].InnerText;

                    }
                    catch
                    {
                        this.AvsZip = this.AvsZip;
                    }
                    String CardType;
                    try
                    {
                        CardType = xmlRespond.GetElementsByTagName("CardType")[0].InnerText;
                    }
                    catch
                    {
                        CardType = this.CardType;
                    }
                    String Purchase;
                    try
                    {
                        Purchase = xmlRespond.GetElementsByTagName("Purchase")[0].InnerText;
                    }
                    catch
                    {
                        Purchase = GlobalFunctions.StringFormat(this.AmountPurchase, "0.00");
                    }
                    string Authorize;
                    try
                    {
                        Authorize = xmlRespond.GetElementsByTagName("Authorize")[0].InnerText;
                    }
                    catch
                    {
                        Authorize = GlobalFunctions.StringFormat(this.AmountAuthorize, "0.00");
                    }
                    string TranCode;
                    try
                    {
                        TranCode = xmlRespond.GetElementsByTagName("TranCode")[0].InnerText;
                    }
                    catch
                    {
                        TranCode = this.Method;
                    }
                    AuthCode = string.Empty;
                    string AcqRefData = string.Empty;
                    string RecordNo = string.Empty;
                    string AVSResult = string.Empty;
                    string CVVResult = string.Empty;
                    string RefNo = string.Empty;
                    string OperatorID = string.Empty;
                    try
                    {
                        AuthCode = xmlRespond.GetElementsByTagName("AuthCode")[0].InnerText;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        AcqRefData = xmlRespond.GetElementsByTagName("AcqRefData")[0].InnerText;

                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        RecordNo = xmlRespond.GetElementsByTagName("RecordNo")[0].InnerText;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        AVSResult = xmlRespond.GetElementsByTagName("AvsResult")[0].InnerText;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        CVVResult = xmlRespond.GetElementsByTagName("CVVResult")[0].InnerText;

                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        RefNo = xmlRespond.GetElementsByTagName("RefNo")[0].InnerText;

                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        OperatorID = xmlRespond.GetElementsByTagName("OperatorID")[0].InnerText;

                    }
                    catch (Exception)
                    {
                    }
                    IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                    string sqlStr = "select InvoiceID, TimStamp from credittransinfomps where InvoiceID = " + InvoiceID;
                    DataTable DTTemp = new DataTable();
                    DTTemp = GlobalLib.TableFill(DB, sqlStr, null);
                    if (DTTemp.Rows.Count > 0)
                    {
                        // An earlier row with the same InvoiceID is re-keyed and marked
                        // PreAuthCapture before the Sale row is inserted under that id.
                        sqlStr = "update credittransinfomps  set InvoiceID = " + CNN.GetMaxMPSInvoiceID(DB).ToString().Trim() +
                                 " , TimStamp = " + CNN.GetDateStr(Convert.ToDateTime(DTTemp.Rows[0]["TimStamp"].ToString())) +
                                 ", TranCode = 'PreAuthCapture' , IsCaptured = 1   where InvoiceID = " + InvoiceID;
                        GlobalLib.UpdateDB(DB, sqlStr, null);

                    }
                    try
                    {
                        // The gratuity is spliced from the AmountGratuity field as formatted text,
                        // not taken from the reply.
                        sqlStr = "insert into credittransinfomps(InvoiceID, AcctNo, ExpDate, CardType, AmountPurchase, AmountAuthorize, AmountGratuity, TimStamp, AvsZip, TranCode, AuthCode, AcqRefData, RecordNo, OperatorID, AvsResult, RefNo, CVVResult) values("
                              + InvoiceID + ",@AcctNo,@ExpDate,@CardType,@Purchase,@Authorize,"
                                          + GlobalFunctions.StringFormat(AmountGratuity, "0.00") + ", current_timestamp , @AvsZip,@TranCode,@AuthCode,@AcqRefData"
                               + ",@RecordNo,@OperatorID,@AvsResult,@RefNo,@CVVResult)";
                        UpdateWithParameters(DB, sqlStr, "@AcctNo", acctno, "@ExpDate", ExpDate, "@CardType", CardType, "@Purchase", Purchase, "@Authorize", Authorize,
                            "@AvsZip", this.AvsZip, "@TranCode", TranCode, "@AuthCode", AuthCode, "@AcqRefData", AcqRefData, "@RecordNo", RecordNo,
                            "@OperatorID", OperatorID, "@AvsResult", AVSResult, "@RefNo", RefNo, "@CVVResult", CVVResult);
                    }
                    catch (System.Exception)
                    {
                        // Retry after a failed insert: the earlier row is re-keyed again and the
                        // insert repeated; exceptions here reach the caller.
                        sqlStr = "update credittransinfomps  set InvoiceID = "
                        + CNN.GetMaxMPSInvoiceID(DB).ToString().Trim() + " , TimStamp = "
                        + CNN.GetDateStr(Convert.ToDateTime(DTTemp.Rows[0]["TimStamp"].ToString()))
                        + ", TranCode = 'PreAuthCapture' , IsCaptured = 1   where InvoiceID = " + InvoiceID;
                        GlobalLib.UpdateDB(DB, sqlStr, null);
                        sqlStr = "insert into credittransinfomps(InvoiceID, AcctNo, ExpDate, CardType, AmountPurchase, AmountAuthorize, AmountGratuity, TimStamp, AvsZip, TranCode, AuthCode, AcqRefData, RecordNo, OperatorID, AvsResult, RefNo, CVVResult) values("
                        + InvoiceID + ",@AcctNo,@ExpDate,@CardType,@Purchase,@Authorize,"
                                    + GlobalFunctions.StringFormat(AmountGratuity, "0.00") + ", current_timestamp , @AvsZip,@TranCode,@AuthCode,@AcqRefData"
                         + ",@RecordNo,@OperatorID,@AvsResult,@RefNo,@CVVResult)";
                        UpdateWithParameters(DB, sqlStr, "@AcctNo", acctno, "@ExpDate", ExpDate, "@CardType", CardType, "@Purchase", Purchase, "@Authorize", Authorize,
                            "@AvsZip", this.AvsZip, "@TranCode", TranCode, "@AuthCode", AuthCode, "@AcqRefData", AcqRefData, "@RecordNo", RecordNo,
                            "@OperatorID", OperatorID, "@AvsResult", AVSResult, "@RefNo", RefNo, "@CVVResult", CVVResult);
                    }
                    DB.Close();
                }
                else
                {
                    // On a non-approved reply, responseDetail gets the status and text, and Result
                    // is false.
                    this.responseDetail = xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText + " : " + xmlRespond.GetElementsByTagName("TextResponse")[0].InnerText;
                    this.Result = false;
                    this.Result = false;
                }

            }
            // No local InvoiceID is declared in this branch, so the update uses the InvoiceID
            // field. The row is marked IsVoid, and the reply's codes replace the stored ones.
            if (this.Method == "VoidSale")
            {
                this.responseDetail = "";
                XmlDocument xmlRespond = new XmlDocument();
                xmlRespond.LoadXml(ReturnStr);
                if (xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText == "Approved")
                {
                    TripleDES des = new TripleDES();
                    this.Result = true;


                    AuthCode = string.Empty;
                    string RecordNo = string.Empty;
                    string RefNo = string.Empty;
                    try
                    {
                        AuthCode = xmlRespond.GetElementsByTagName("AuthCode")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        RecordNo = xmlRespond.GetElementsByTagName("RecordNo")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        RefNo = xmlRespond.GetElementsByTagName("RefNo")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                    // A code missing from the reply is stored as an empty string through
                    // UpdateWithParameters.
                    string sqlStr = "update credittransinfomps set IsVoid = true " +
                        ",AuthCode = @AuthCode" +
                        ",RefNo = @RefNo" +
                        ",RecordNo = @RecordNo" +
                        ",TranCode = 'VoidSale' where InvoiceID = " + InvoiceID;

                    UpdateWithParameters(DB, sqlStr, "@AuthCode", AuthCode, "@RefNo", RefNo, "@RecordNo", RecordNo); DB.Close();

                }
                else
                {
                    this.responseDetail = xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText + " : " + xmlRespond.GetElementsByTagName("TextResponse")[0].InnerText;
                    this.Result = false;
                }
            }
            // Copies the card columns of the original row, found through the InvoiceID field, onto
            // this instance, then inserts a Return row under InvoiceID2.
            if (this.Method == "Return")
            {
                this.responseDetail = "";
                XmlDocument xmlRespond = new XmlDocument();
                xmlRespond.LoadXml(ReturnStr);
                if (xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText == "Approved")
                {
                    this.Result = true;
                    TripleDES des = new TripleDES();
                    IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                    string sqlStr = "Select InvoiceID,AcctNo,ExpDate,Track2,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where InvoiceID =" + this.InvoiceID;

                    DataTable DTTemp = new DataTable();
                    DTTemp = GlobalLib.TableFill(DB, sqlStr, null);
                    try
                    {
                        // AcctNo is copied as stored, without Decrypt, so the new row receives the
                        // same column text as the original. With no original row, Rows[0] throws
                        // and the field keeps its earlier value.
                        this.ACcountNum = Convert.ToString(DTTemp.Rows[0]["AcctNo"]);
                    }
                    catch (System.Exception) { }
                    try
                    {
                        this.ExpDate = Convert.ToString(DTTemp.Rows[0]["ExpDate"]);
                    }
                    catch (System.Exception) { }
                    try
                    {
                        // A DBNull Track2 converts to an empty string; the catch handles a missing
                        // row by clearing the field.
                        this.Track2 = Convert.ToString(DTTemp.Rows[0]["Track2"]);
                    }
                    catch (System.Exception)
                    {
                        this.Track2 = string.Empty;
                    }
                    string RecordNo = string.Empty;
                    string RefNo = string.Empty;
                    string Purchase = string.Empty;
                    String Authorize = string.Empty;
                    String Gratuity = string.Empty;
                    // TranCode becomes Return and is stored through the @TranCode parameter.
                    this.TranCode = this.Method;

                    try
                    {
                        Purchase = xmlRespond.GetElementsByTagName("Purchase")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        Gratuity = xmlRespond.GetElementsByTagName("Gratuity")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        Authorize = xmlRespond.GetElementsByTagName("Authorize")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        RecordNo = xmlRespond.GetElementsByTagName("RecordNo")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        RefNo = xmlRespond.GetElementsByTagName("RefNo")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        this.CardType = xmlRespond.GetElementsByTagName("CardType")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        this.AvsResult = xmlRespond.GetElementsByTagName("AVSResult")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    // If InvoiceID2 is already used, a new invoice is created with the negated
                    // Amount, so Amount 25 passes -25, and its id replaces InvoiceID2.
                    sqlStr = "select InvoiceID from credittransinfomps where InvoiceID = " + this.InvoiceID2;
                    DataTable DTTemp2 = new DataTable();
                    DTTemp2 = GlobalLib.TableFill(DB, sqlStr, null);
                    if (DTTemp2.Rows.Count > 0)
                        InvoiceID2 = CNN.createinvoice(ref DB, -Amount, 0, paymentType, OrderID);

                    // Checked again after the possible replacement. A row still holding InvoiceID2
                    // is re-keyed through CNN.GetMaxMPSInvoiceID so that the insert can use the
                    // id.
                    sqlStr = "select InvoiceID, TimStamp from credittransinfomps where InvoiceID = " + this.InvoiceID2;
                    DataTable DTTemp3 = new DataTable();
                    DTTemp3 = GlobalLib.TableFill(DB, sqlStr, null);
                    if (DTTemp3.Rows.Count > 0)
                    {
                        sqlStr = "update credittransinfomps  set InvoiceID = " + CNN.GetMaxMPSInvoiceID(DB).ToString().Trim() +
                                 " , TimStamp = " + CNN.GetDateStr(Convert.ToDateTime(DTTemp3.Rows[0]["TimStamp"].ToString())) +
                                 ",  TranCode = 'PreAuthCapture' , IsCaptured = 1   where InvoiceID = " + InvoiceID2;
                        GlobalLib.UpdateDB(DB, sqlStr, null);

                    }
                    try
                    {
                        // OperatorID is fixed to 1 in the statement text, and AmountGratuity is
                        // spliced as formatted text; the reply values and the copied card columns
                        // go through parameters.
                        sqlStr = "insert into credittransinfomps(InvoiceID, AcctNo, ExpDate, Track2, CardType, AmountPurchase, AmountAuthorize,AmountGratuity, TimStamp,  TranCode, RecordNo, OperatorID, AvsResult, RefNo) values(" + this.InvoiceID2 + ",@AcctNo,@ExpDate,@Track2,"
                                + "@CardType,@Purchase,@Authorize," + GlobalFunctions.StringFormat(AmountGratuity, "0.00") + ", current_timestamp , @TranCode,@RecordNo,'1',@AvsResult,@RefNo)";
                        UpdateWithParameters(DB, sqlStr, "@AcctNo", this.ACcountNum, "@ExpDate", this.ExpDate, "@Track2", this.Track2, "@CardType", this.CardType,
                            "@Purchase", Purchase, "@Authorize", Authorize, "@TranCode", this.TranCode, "@RecordNo", RecordNo, "@AvsResult", this.AvsResult, "@RefNo", RefNo);
                    }
                    catch (System.Exception)
                    {
                        // Retry of the re-key and insert. It reads DTTemp3.Rows[0], so it throws
                        // when no row held InvoiceID2.
                        sqlStr = "update credittransinfomps  set InvoiceID = " + CNN.GetMaxMPSInvoiceID(DB).ToString().Trim() +
                                 " , TimStamp = " + CNN.GetDateStr(Convert.ToDateTime(DTTemp3.Rows[0]["TimStamp"].ToString())) +
                                 ",  TranCode = 'PreAuthCapture' , IsCaptured = 1   where InvoiceID = " + InvoiceID2;
                        GlobalLib.UpdateDB(DB, sqlStr, null);

                        sqlStr = "insert into credittransinfomps(InvoiceID, AcctNo, ExpDate, Track2, CardType, AmountPurchase, AmountAuthorize,AmountGratuity, TimStamp,  TranCode, RecordNo, OperatorID, AvsResult, RefNo) values(" + this.InvoiceID2 + ",@AcctNo,@ExpDate,@Track2,"
                               + "@CardType,@Purchase,@Authorize," + GlobalFunctions.StringFormat(AmountGratuity, "0.00") + ", current_timestamp , @TranCode,@RecordNo,'1',@AvsResult,@RefNo)";
                        UpdateWithParameters(DB, sqlStr, "@AcctNo", this.ACcountNum, "@ExpDate", this.ExpDate, "@Track2", this.Track2, "@CardType", this.CardType,
                            "@Purchase", Purchase, "@Authorize", Authorize, "@TranCode", this.TranCode, "@RecordNo", RecordNo, "@AvsResult", this.AvsResult, "@RefNo", RefNo);
                    }

                    DB.Close();


                }
                else
                {
                    this.responseDetail = xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText + " : " + xmlRespond.GetElementsByTagName("TextResponse")[0].InnerText;
                    this.Result = false;
                }
            }

            // VoidReturn marks the row named in the reply as void.
            if (this.Method == "VoidReturn")
            {
                this.responseDetail = "";
                XmlDocument xmlRespond = new XmlDocument();
                xmlRespond.LoadXml(ReturnStr);
                if (xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText == "Approved")
                {
                    this.Result = true;
                    TripleDES des = new TripleDES();
                    // InvoiceNo is parsed without a try, so a missing or non-numeric value throws
                    // to the caller before any row is touched.
                    int InvoiceID = int.Parse(xmlRespond.GetElementsByTagName("InvoiceNo")[0].InnerText);
                    string RecordNo = string.Empty;
                    string RefNo = string.Empty;
                    String Purchase = string.Empty;
                    String Authorize = string.Empty;
                    try
                    {
                        Purchase = xmlRespond.GetElementsByTagName("Purchase")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        Authorize = xmlRespond.GetElementsByTagName("Authorize")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        RecordNo = xmlRespond.GetElementsByTagName("RecordNo")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        RefNo = xmlRespond.GetElementsByTagName("RefNo")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                    // The reply's purchase and authorize amounts overwrite the stored ones;
                    // amounts missing from the reply are written as empty strings.
                    string sqlStr = "update credittransinfomps set IsVoid = true " +
                        ",AmountPurchase = @Purchase" +
                        ",AmountAuthorize = @Authorize" +
                        ",RefNo = @RefNo" +
                        ",RecordNo = @RecordNo" +
                        ",TranCode = 'VoidReturn' where InvoiceID = " + InvoiceID;
                    UpdateWithParameters(DB, sqlStr, "@Purchase", Purchase, "@Authorize", Authorize, "@RefNo", RefNo, "@RecordNo", RecordNo);
                    DB.Close();


                }
                else
                {
                    this.responseDetail = xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText + " : " + xmlRespond.GetElementsByTagName("TextResponse")[0].InnerText;
                    this.Result = false;
                }
            }

            // Adjust records the reply's adjusted amounts on the row named by the reply's
            // InvoiceNo.
            if (this.Method == "Adjust")
            {
                this.responseDetail = "";
                XmlDocument xmlRespond = new XmlDocument();
                xmlRespond.LoadXml(ReturnStr);
                if (xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText == "Approved")
                {
                    this.Result = true;
                    TripleDES des = new TripleDES();
                    // Parsed without a try, as in VoidReturn, so a bad InvoiceNo throws to the
                    // caller.
                    int InvoiceID = int.Parse(xmlRespond.GetElementsByTagName("InvoiceNo")[0].InnerText);
                    string RecordNo = string.Empty;
                    string RefNo = string.Empty;
                    String Purchase = string.Empty;
                    String Authorize = string.Empty;
                    String Gratuity = string.Empty;
                    AuthCode = string.Empty;
                    try
                    {
                        Purchase = xmlRespond.GetElementsByTagName("Purchase")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        Gratuity = xmlRespond.GetElementsByTagName("Gratuity")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        AuthCode = xmlRespond.GetElementsByTagName("AuthCode")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        Authorize = xmlRespond.GetElementsByTagName("Authorize")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        RecordNo = xmlRespond.GetElementsByTagName("RecordNo")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        RefNo = xmlRespond.GetElementsByTagName("RefNo")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                    // The row is marked captured with TranCode PreAuthCapture, isadjusting 2 and
                    // PostTimeStamp set to now, and its amounts and codes are replaced from the
                    // reply.
                    string sqlStr = "update credittransinfomps set IsCaptured = true " +
                        ",AmountPurchase = @Purchase" +
                        ",AmountAuthorize = @Authorize" +
                        ",AmountGratuity = @Gratuity" +
                        ",PostTimeStamp = current_timestamp " +
                        ",AuthCode = @AuthCode" +
                        ",RefNo = @RefNo" +
                        ",RecordNo = @RecordNo" +
                        ",TranCode = 'PreAuthCapture', isadjusting=2 where InvoiceID = " + InvoiceID;
                    UpdateWithParameters(DB, sqlStr, "@Purchase", Purchase, "@Authorize", Authorize, "@Gratuity", Gratuity,
                        "@AuthCode", AuthCode, "@RefNo", RefNo, "@RecordNo", RecordNo);
                    DB.Close();
                }
                else
                {
                    this.responseDetail = xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText + " : " + xmlRespond.GetElementsByTagName("TextResponse")[0].InnerText;
                    this.Result = false;
                }
            }

            // BatchSummary is parsed the same way as BatchClose; no table row is written.
            if (this.Method == "BatchSummary")
            {
                XmlDocument xmlRespond = new XmlDocument();
                this.responseDetail = "";
                xmlRespond = new XmlDocument();
                xmlRespond.LoadXml(ReturnStr);
                // Success, not Approved, is the good status for batch replies.
                if (xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText == "Success")
                {
                    this.Result = true;
                    AbstractCreditCardXml cardXml = new BatchCCXml();
                    creditTransactionResponseInfo = cardXml.parseXml(xmlRespond);
                }
                else
                {
                    this.responseDetail = xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText + " : " + xmlRespond.GetElementsByTagName("TextResponse")[0].InnerText;
                    this.Result = false;
                }
            }

        }

        /// <summary>
        /// Swipe counterpart of SaveCreditTransInfoK, with the same branch structure on Method.
        /// Track2 is encrypted and stored alongside AcctNo.
        /// </summary>
        public void SaveCreditTransInfoW(string ReturnStr)
        {
            GlobalFunctions.WriteLog(" Reponse Swipe from server: " + ReturnStr, CNN.CreditLogFile);
            // Cleared first, so a Method with no branch here ends with Result false.
            this.Result = false;
            if (this.Method == "PreAuth")
            {
                this.responseDetail = "";
                XmlDocument xmlRespond = new XmlDocument();
                xmlRespond.LoadXml(ReturnStr);
                if (xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText == "Approved")
                {
                    TripleDES des = new TripleDES();
                    this.Result = true;
                    XmlDocument doc = new XmlDocument();
                    try
                    {
                        string filename = GlobalLib.GetPath("XML\\Swipe\\" + this.Method + ".xml");
                        doc.Load(filename);
                    }
                    catch { }
                    int InvoiceID;
                    try
                    {
                        InvoiceID = int.Parse(doc.GetElementsByTagName("InvoiceNo")[0].InnerText);
                    }
                    catch
                    {
                        InvoiceID = this.InvoiceID;
                    }
                    String Track2;
                    try
                    {
                        // Track2 from the saved request is encrypted; if reading it fails, the
                        // Track2 field is encrypted instead.
                        Track2 = des.Encrypt(doc.GetElementsByTagName("Track2")[0].InnerText);
                    }
                    catch
                    {
                        Track2 = des.Encrypt(this.Track2);
                    }
                    String CardType;
                    try
                    {
                        CardType = xmlRespond.GetElementsByTagName("CardType")[0].InnerText;
                    }
                    catch
                    {
                        CardType = this.CardType;
                    }
                    String Purchase;
                    try
                    {
                        Purchase = xmlRespond.GetElementsByTagName("Purchase")[0].InnerText;
                    }
                    catch
                    {
                        Purchase = GlobalFunctions.StringFormat(this.AmountPurchase, "0.00");
                    }
                    string Authorize;
                    try
                    {
                        Authorize = xmlRespond.GetElementsByTagName("Authorize")[0].InnerText;
                    }
                    catch
                    {
                        Authorize = GlobalFunctions.StringFormat(this.AmountAuthorize, "0.00");
                    }
                    string TranCode;
                    try
                    {
                        TranCode = xmlRespond.GetElementsByTagName("TranCode")[0].InnerText;
                    }
                    catch
                    {
                        TranCode = this.Method;
                    }
                    // Account number and expiry come from the fields, not from the saved request,
                    // and the account number is encrypted for the AcctNo column.
                    String Acctno = des.Encrypt(this.ACcountNum);
                    String ExpDate = this.ExpDate;
                    AuthCode = string.Empty;
                    string AcqRefData = string.Empty;
                    string RecordNo = string.Empty;
                    string AVSResult = string.Empty;
                    string CVVResult = string.Empty;
                    string RefNo = string.Empty;
                    string OperatorID = string.Empty;
                    try
                    {
                        this.AuthCode = xmlRespond.GetElementsByTagName("AuthCode")[0].InnerText;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        AcqRefData = xmlRespond.GetElementsByTagName("AcqRefData")[0].InnerText;

                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        RecordNo = xmlRespond.GetElementsByTagName("RecordNo")[0].InnerText;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        AVSResult = xmlRespond.GetElementsByTagName("AvsResult")[0].InnerText;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        CVVResult = xmlRespond.GetElementsByTagName("CVVResult")[0].InnerText;

                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        RefNo = xmlRespond.GetElementsByTagName("RefNo")[0].InnerText;

                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        OperatorID = xmlRespond.GetElementsByTagName("OperatorID")[0].InnerText;

                    }
                    catch (Exception)
                    {
                    }
                    IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                    // A swipe PreAuth also checks InvoiceID2 and may draw a new invoice from
                    // CNN.createinvoice with the negated Amount, before the same re-key and insert
                    // as the key-in PreAuth.
                    string sqlStr = "select InvoiceID from credittransinfomps where InvoiceID = " + this.InvoiceID2;
                    DataTable DTTemp = new DataTable();
                    DTTemp = GlobalLib.TableFill(DB, sqlStr, null);
                    if (DTTemp.Rows.Count > 0)
                        InvoiceID2 = CNN.createinvoice(ref DB, -Amount, 0, paymentType, OrderID);

                    // Uses the local InvoiceID recovered from the saved request, not the field.
                    sqlStr = "select InvoiceID , TimStamp from credittransinfomps where InvoiceID = " + InvoiceID;
                    DataTable DTTemp2 = new DataTable();
                    DTTemp2 = GlobalLib.TableFill(DB, sqlStr, null);
                    if (DTTemp2.Rows.Count > 0)
                    {


                        sqlStr = "update credittransinfomps  set InvoiceID = "
                            + CNN.GetMaxMPSInvoiceID(DB).ToString().Trim() + " , TimStamp = "
                            + CNN.GetDateStr(Convert.ToDateTime(DTTemp2.Rows[0]["TimStamp"].ToString()))
                            + ",  TranCode = 'PreAuthCapture' , IsCaptured = 1   where InvoiceID = " + InvoiceID;
                        GlobalLib.UpdateDB(DB, sqlStr, null);

                    }
                    try
                    {
                        // The gratuity is placed inside quotes, so the database receives it as a
                        // string literal.
                        sqlStr = "insert into credittransinfomps(InvoiceID, Track2, AcctNo, ExpDate, CardType, AmountPurchase, AmountAuthorize,AmountGratuity, TimStamp, TranCode, AuthCode, AcqRefData, RecordNo, OperatorID, AvsResult, RefNo, CVVResult) values("
                              + InvoiceID + ",@Track2,@AcctNo,@ExpDate,@CardType,@Purchase,@Authorize,'" + GlobalFunctions.StringFormat(AmountGratuity, "0.00") + "', current_timestamp ,@TranCode,@AuthCode,@AcqRefData"
                               + ",@RecordNo,@OperatorID,@AvsResult,@RefNo,@CVVResult)";
                        UpdateWithParameters(DB, sqlStr, "@Track2", Track2, "@AcctNo", Acctno, "@ExpDate", ExpDate, "@CardType", CardType, "@Purchase", Purchase,
                            "@Authorize", Authorize, "@TranCode", TranCode, "@AuthCode", AuthCode, "@AcqRefData", AcqRefData, "@RecordNo", RecordNo,
                            "@OperatorID", OperatorID, "@AvsResult", AVSResult, "@RefNo", RefNo, "@CVVResult", CVVResult);
                    }
                    catch (System.Exception)
                    {
                        // Retry of the re-key and insert after a failed insert; DTTemp2.Rows[0]
                        // throws when no earlier row existed.
                        sqlStr = "update credittransinfomps  set InvoiceID = "
                           + CNN.GetMaxMPSInvoiceID(DB).ToString().Trim() + " , TimStamp = "
                           + CNN.GetDateStr(Convert.ToDateTime(DTTemp2.Rows[0]["TimStamp"].ToString()))
                           + ",  TranCode = 'PreAuthCapture' , IsCaptured = 1   where InvoiceID = " + InvoiceID;
                        GlobalLib.UpdateDB(DB, sqlStr, null);

                        sqlStr = "insert into credittransinfomps(InvoiceID, Track2, AcctNo, ExpDate, CardType, AmountPurchase, AmountAuthorize,AmountGratuity, TimStamp, TranCode, AuthCode, AcqRefData, RecordNo, OperatorID, AvsResult, RefNo, CVVResult) values("
                             + InvoiceID + ",@Track2,@AcctNo,@ExpDate,@CardType,@Purchase,@Authorize,'" + GlobalFunctions.StringFormat(AmountGratuity, "0.00") + "', current_timestamp ,@TranCode,@AuthCode,@AcqRefData"
                              + ",@RecordNo,@OperatorID,@AvsResult,@RefNo,@CVVResult)";
                        UpdateWithParameters(DB, sqlStr, "@Track2", Track2, "@AcctNo", Acctno, "@ExpDate", ExpDate, "@CardType", CardType, "@Purchase", Purchase,
                            "@Authorize", Authorize, "@TranCode", TranCode, "@AuthCode", AuthCode, "@AcqRefData", AcqRefData, "@RecordNo", RecordNo,
                            "@OperatorID", OperatorID, "@AvsResult", AVSResult, "@RefNo", RefNo, "@CVVResult", CVVResult);
                    }
                    DB.Close();
                }
                else
                {
                    this.responseDetail = xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText + " : " + xmlRespond.GetElementsByTagName("TextResponse")[0].InnerText;
                    this.Result = false;
                }
            }

            // Swipe PreAuthCapture updates the existing row exactly as the key-in branch does.
            if (this.Method == "PreAuthCapture")
            {
                this.responseDetail = "";
                XmlDocument xmlRespond = new XmlDocument();
                xmlRespond.LoadXml(ReturnStr);
                if (xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText == "Approved")
                {
                    this.Result = true;
                    XmlDocument doc = new XmlDocument();
                    string filename = GlobalLib.GetPath("XML\\Swipe\\" + this.Method + ".xml");
                    doc.Load(filename);

                    // InvoiceID defaults to 0, so a reply without a numeric InvoiceNo makes the
                    // update target InvoiceID = 0.
                    int InvoiceID = 0;
                    string RefNo = string.Empty;
                    string RecordNo = string.Empty;
                    string Gratuity = "0.00";
                    AuthCode = string.Empty;
                    string Tax = "0.00";
                    try
                    {
                        InvoiceID = int.Parse(xmlRespond.GetElementsByTagName("InvoiceNo")[0].InnerText);
                    }
                    catch (System.Exception) { }
                    try
                    {
                        RefNo = xmlRespond.GetElementsByTagName("RefNo")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        RecordNo = xmlRespond.GetElementsByTagName("RecordNo")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        Gratuity = xmlRespond.GetElementsByTagName("Gratuity")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        AuthCode = xmlRespond.GetElementsByTagName("AuthCode")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        Tax = xmlRespond.GetElementsByTagName("Tax")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                    // Gratuity and Tax default to 0.00 when the reply omits them, overwriting the
                    // stored values.
                    string sqlStr = "update credittransinfomps set IsCaptured = true " +
                                    ",AmountGratuity = @Gratuity" +
                                    ",AmountTax = @Tax" +
                                    ",AuthCode = @AuthCode" +
                                    ",RefNo = @RefNo" +
                                    ",RecordNo = @RecordNo" +
                                    ",TranCode = 'PreAuthCapture' where InvoiceID = " + InvoiceID;
                    UpdateWithParameters(DB, sqlStr, "@Gratuity", Gratuity, "@Tax", Tax, "@AuthCode", AuthCode, "@RefNo", RefNo, "@RecordNo", RecordNo);
                    DB.Close();

                }
                else
                {
                    // responseDetail was cleared just above, so this yields CmdStatus, a colon,
                    // TextResponse and then \n\r.
                    this.responseDetail = this.responseDetail + xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText
                                                     + " : " + xmlRespond.GetElementsByTagName("TextResponse")[0].InnerText
                                                     + "\n\r";
                    this.Result = false;
                }
            }

            // Swipe Sale follows the steps of the swipe PreAuth branch, without the InvoiceID2
            // check.
            if (this.Method == "Sale")
            {
                this.responseDetail = "";
                XmlDocument xmlRespond = new XmlDocument();
                xmlRespond.LoadXml(ReturnStr);
                if (xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText == "Approved")
                {
                    this.Result = true;
                    TripleDES des = new TripleDES();
                    XmlDocument doc = new XmlDocument();

                    try
                    {
                        String filename = GlobalLib.GetPath("XML\\Swipe\\" + this.Method + ".xml");
                        doc.Load(filename);
                    }
                    catch { }
                    int InvoiceID;
                    try
                    {
                        InvoiceID = int.Parse(doc.GetElementsByTagName("InvoiceNo")[0].InnerText);
                    }
                    catch
                    {
                        InvoiceID = this.InvoiceID;
                    }
                    String Track2;
                    try
                    {
                        // Encrypted track data from the saved request; the fallback takes the
                        // Track2 field.
                        Track2 = des.Encrypt(doc.GetElementsByTagName("Track2")[0].InnerText);
                    }
                    catch
                    {
                        Track2 = this.Track2;
                    }
                    String CardType;
                    try
                    {
                        CardType = xmlRespond.GetElementsByTagName("CardType")[0].InnerText;
                    }
                    catch
                    {
                        CardType = this.CardType;
                    }
                    String Purchase;
                    try
                    {
                        Purchase = xmlRespond.GetElementsByTagName("Purchase")[0].InnerText;
                    }
                    catch
                    {
                        Purchase = GlobalFunctions.StringFormat(this.AmountPurchase, "0.00");
                    }
                    string Authorize;
                    try
                    {
                        Authorize = xmlRespond.GetElementsByTagName("Authorize")[0].InnerText;
                    }
                    catch
                    {
                        Authorize = GlobalFunctions.StringFormat(this.AmountAuthorize, "0.00");
                    }
                    string TranCode;
                    try
                    {
                        TranCode = xmlRespond.GetElementsByTagName("TranCode")[0].InnerText;
                    }
                    catch
                    {
                        TranCode = this.Method;
                    }
                    // Account number from the field, encrypted for the AcctNo column; ExpDate also
                    // comes from the field.
                    String Acctno = des.Encrypt(ACcountNum);
                    String ExpDate = this.ExpDate;
                    AuthCode = string.Empty;
                    string AcqRefData = string.Empty;
                    string RecordNo = string.Empty;
                    string AVSResult = string.Empty;
                    string CVVResult = string.Empty;
                    string RefNo = string.Empty;
                    string OperatorID = string.Empty;
                    try
                    {
                        AuthCode = xmlRespond.GetElementsByTagName("AuthCode")[0].InnerText;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        AcqRefData = xmlRespond.GetElementsByTagName("AcqRefData")[0].InnerText;

                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        RecordNo = xmlRespond.GetElementsByTagName("RecordNo")[0].InnerText;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        AVSResult = xmlRespond.GetElementsByTagName("AvsResult")[0].InnerText;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        CVVResult = xmlRespond.GetElementsByTagName("CVVResult")[0].InnerText;

                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        RefNo = xmlRespond.GetElementsByTagName("RefNo")[0].InnerText;

                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        OperatorID = xmlRespond.GetElementsByTagName("OperatorID")[0].InnerText;

                    }
                    catch (Exception)
                    {
                    }
                    IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                    // An existing row under the same InvoiceID is re-keyed and marked
                    // PreAuthCapture before the Sale row is inserted.
                    string sqlStr = "select InvoiceID , TimStamp from credittransinfomps where InvoiceID = " + InvoiceID;
                    DataTable DTTemp = new DataTable();
                    DTTemp = GlobalLib.TableFill(DB, sqlStr, null);
                    if (DTTemp.Rows.Count > 0)
                    {
                        sqlStr = "update credittransinfomps  set InvoiceID = " +
                                 CNN.GetMaxMPSInvoiceID(DB).ToString().Trim() +
                                 " , TimStamp = " + CNN.GetDateStr(Convert.ToDateTime(DTTemp.Rows[0]["TimStamp"].ToString())) +
                                 " ,  TranCode = 'PreAuthCapture' , IsCaptured = 1   where InvoiceID = " + InvoiceID;
                        GlobalLib.UpdateDB(DB, sqlStr, null);
                    }
                    try
                    {
                        // The gratuity is spliced as formatted text without quotes here, unlike
                        // the swipe PreAuth insert.
                        sqlStr = "insert into credittransinfomps(InvoiceID, Track2, AcctNo, ExpDate, CardType, AmountPurchase, AmountAuthorize, AmountGratuity, TimStamp, TranCode, AuthCode, AcqRefData, RecordNo, OperatorID, AvsResult, RefNo, CVVResult) values("
                          + InvoiceID + ",@Track2,@AcctNo,@ExpDate,@CardType,@Purchase,@Authorize,"
                                      + GlobalFunctions.StringFormat(AmountGratuity, "0.00") + ",current_timestamp,@TranCode,@AuthCode"
                           + ",@AcqRefData,@RecordNo,@OperatorID,@AvsResult,@RefNo,@CVVResult)";
                        UpdateWithParameters(DB, sqlStr, "@Track2", Track2, "@AcctNo", Acctno, "@ExpDate", ExpDate, "@CardType", CardType, "@Purchase", Purchase,
                            "@Authorize", Authorize, "@TranCode", TranCode, "@AuthCode", AuthCode, "@AcqRefData", AcqRefData, "@RecordNo", RecordNo,
                            "@OperatorID", OperatorID, "@AvsResult", AVSResult, "@RefNo", RefNo, "@CVVResult", CVVResult);
                    }
                    catch (System.Exception)
                    {
                        // Retry of the re-key and insert; DTTemp.Rows[0] throws if no earlier row
                        // existed.
                        sqlStr = "update credittransinfomps  set InvoiceID = " + CNN.GetMaxMPSInvoiceID(DB).ToString().Trim() +
                                 " , TimStamp = " + CNN.GetDateStr(Convert.ToDateTime(DTTemp.Rows[0]["TimStamp"].ToString())) +
                                 " ,  TranCode = 'PreAuthCapture' , IsCaptured = 1   where InvoiceID = " + InvoiceID;
                        GlobalLib.UpdateDB(DB, sqlStr, null);

                        sqlStr = "insert into credittransinfomps(InvoiceID, Track2, AcctNo, ExpDate, CardType, AmountPurchase, AmountAuthorize, AmountGratuity, TimStamp, TranCode, AuthCode, AcqRefData, RecordNo, OperatorID, AvsResult, RefNo, CVVResult) values("
                         + InvoiceID + ",@Track2,@AcctNo,@ExpDate,@CardType,@Purchase,@Authorize,"
                                     + GlobalFunctions.StringFormat(AmountGratuity, "0.00") + ",current_timestamp,@TranCode,@AuthCode"
                          + ",@AcqRefData,@RecordNo,@OperatorID,@AvsResult,@RefNo,@CVVResult)";
                        UpdateWithParameters(DB, sqlStr, "@Track2", Track2, "@AcctNo", Acctno, "@ExpDate", ExpDate, "@CardType", CardType, "@Purchase", Purchase,
                            "@Authorize", Authorize, "@TranCode", TranCode, "@AuthCode", AuthCode, "@AcqRefData", AcqRefData, "@RecordNo", RecordNo,
                            "@OperatorID", OperatorID, "@AvsResult", AVSResult, "@RefNo", RefNo, "@CVVResult", CVVResult);
                    }
                    DB.Close();

                }
                else
                {
                    this.responseDetail = xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText + " : " + xmlRespond.GetElementsByTagName("TextResponse")[0].InnerText;
                    this.Result = false;
                }
            }
            // Swipe VoidSale uses the InvoiceID field, marks the row IsVoid, and stores the
            // reply's codes.
            if (this.Method == "VoidSale")
            {
                this.responseDetail = "";
                XmlDocument xmlRespond = new XmlDocument();
                xmlRespond.LoadXml(ReturnStr);
                if (xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText == "Approved")
                {
                    TripleDES des = new TripleDES();
                    this.Result = true;
                    AuthCode = string.Empty;
                    string RecordNo = string.Empty;
                    string RefNo = string.Empty;
                    try
                    {
                        AuthCode = xmlRespond.GetElementsByTagName("AuthCode")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        RecordNo = xmlRespond.GetElementsByTagName("RecordNo")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        RefNo = xmlRespond.GetElementsByTagName("RefNo")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                    // Codes missing from the reply are stored as empty strings.
                    string sqlStr = "update credittransinfomps set IsVoid = true " +
                        ",AuthCode = @AuthCode" +
                        ",RefNo = @RefNo" +
                        ",RecordNo = @RecordNo" +
                        ",TranCode = 'VoidSale' where InvoiceID = " + InvoiceID;
                    UpdateWithParameters(DB, sqlStr, "@AuthCode", AuthCode, "@RefNo", RefNo, "@RecordNo", RecordNo);
                    DB.Close();

                }
                else
                {
                    this.responseDetail = xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText + " : " + xmlRespond.GetElementsByTagName("TextResponse")[0].InnerText;
                    this.Result = false;
                }
            }
            // Same as the key-in Return branch, except that InvoiceID2 is not checked or replaced
            // through CNN.createinvoice.
            if (this.Method == "Return")
            {
                this.responseDetail = "";
                XmlDocument xmlRespond = new XmlDocument();
                xmlRespond.LoadXml(ReturnStr);
                if (xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText == "Approved")
                {
                    this.Result = true;
                    this.TranCode = this.Method;
                    TripleDES des = new TripleDES();
                    IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                    // The original row is read through the InvoiceID field, and its card columns
                    // are copied onto this instance as stored.
                    string sqlStr = "Select InvoiceID,AcctNo,ExpDate,Track2,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where InvoiceID =" + this.InvoiceID;

                    DataTable DTTemp = new DataTable();
                    DTTemp = GlobalLib.TableFill(DB, sqlStr, null);
                    try
                    {
                        // As in the key-in branch, AcctNo is copied without Decrypt; a missing row
                        // leaves the field unchanged.
                        this.ACcountNum = Convert.ToString(DTTemp.Rows[0]["AcctNo"]);
                    }
                    catch (System.Exception) { }
                    try
                    {
                        this.ExpDate = Convert.ToString(DTTemp.Rows[0]["ExpDate"]);
                    }
                    catch (System.Exception) { }
                    try
                    {
                        this.Track2 = Convert.ToString(DTTemp.Rows[0]["Track2"]);
                    }
                    catch (System.Exception)
                    {
                        this.Track2 = string.Empty;
                    }
                    string RecordNo = string.Empty;
                    string RefNo = string.Empty;
                    string Purchase = string.Empty;
                    String Authorize = string.Empty;
                    String Gratuity = string.Empty;


                    try
                    {
                        Purchase = xmlRespond.GetElementsByTagName("Purchase")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        Gratuity = xmlRespond.GetElementsByTagName("Gratuity")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        Authorize = xmlRespond.GetElementsByTagName("Authorize")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        RecordNo = xmlRespond.GetElementsByTagName("RecordNo")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        RefNo = xmlRespond.GetElementsByTagName("RefNo")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        this.CardType = xmlRespond.GetElementsByTagName("CardType")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        this.AvsResult = xmlRespond.GetElementsByTagName("AVSResult")[0].InnerText;
                    }
                    catch (System.Exception) { }

                    // A row already holding InvoiceID2 is re-keyed so that the insert below can
                    // use the id.
                    sqlStr = "select InvoiceID, TimStamp from credittransinfomps where InvoiceID = " + this.InvoiceID2;
                    DataTable DTTemp3 = new DataTable();
                    DTTemp3 = GlobalLib.TableFill(DB, sqlStr, null);
                    if (DTTemp3.Rows.Count > 0)
                    {
                        sqlStr = "update credittransinfomps  set InvoiceID = " + CNN.GetMaxMPSInvoiceID(DB).ToString().Trim() +
                                 " , TimStamp = " + CNN.GetDateStr(Convert.ToDateTime(DTTemp3.Rows[0]["TimStamp"].ToString())) +
                                 ",  TranCode = 'PreAuthCapture' , IsCaptured = 1   where InvoiceID = " + InvoiceID2;
                        GlobalLib.UpdateDB(DB, sqlStr, null);

                    }

                    try
                    {
                        // AmountGratuity is concatenated as a raw double inside quotes, using the
                        // current culture's default formatting; 2.5 becomes '2.5' where the
                        // decimal separator is a point. TimStamp precedes AmountGratuity in both
                        // the column list and the values.
                        sqlStr = "insert into credittransinfomps(InvoiceID, AcctNo, ExpDate, Track2, CardType, AmountPurchase, AmountAuthorize, TimStamp, AmountGratuity, TranCode, RecordNo, OperatorID, AvsResult, RefNo) values(" + this.InvoiceID2
                          + ",@AcctNo,@ExpDate,@Track2,@CardType,@Purchase,@Authorize"
                          + ",current_timestamp,'" + AmountGratuity + "',@TranCode,@RecordNo"
                          + ",'1',@AvsResult,@RefNo)";
                        UpdateWithParameters(DB, sqlStr, "@AcctNo", this.ACcountNum, "@ExpDate", this.ExpDate, "@Track2", this.Track2, "@CardType", this.CardType,
                            "@Purchase", Purchase, "@Authorize", Authorize, "@TranCode", this.TranCode, "@RecordNo", RecordNo, "@AvsResult", this.AvsResult, "@RefNo", RefNo);
                    }
                    catch (System.Exception)
                    {
                        sqlStr = "update credittransinfomps  set InvoiceID = " + CNN.GetMaxMPSInvoiceID(DB).ToString().Trim() +
                                 " , TimStamp = " + CNN.GetDateStr(Convert.ToDateTime(DTTemp3.Rows[0]["TimStamp"].ToString())) +
                                 ",  TranCode = 'PreAuthCapture' , IsCaptured = 1   where InvoiceID = " + InvoiceID2;
                        GlobalLib.UpdateDB(DB, sqlStr, null);

                        sqlStr = "insert into credittransinfomps(InvoiceID, AcctNo, ExpDate, Track2, CardType, AmountPurchase, AmountAuthorize, TimStamp, AmountGratuity, TranCode, RecordNo, OperatorID, AvsResult, RefNo) values(" + this.InvoiceID2
                          + ",@AcctNo,@ExpDate,@Track2,@CardType,@Purchase,@Authorize"
                          + ",current_timestamp,'" + AmountGratuity + "',@TranCode,@RecordNo"
                          + ",'1',@AvsResult,@RefNo)";
                        UpdateWithParameters(DB, sqlStr, "@AcctNo", this.ACcountNum, "@ExpDate", this.ExpDate, "@Track2", this.Track2, "@CardType", this.CardType,
                            "@Purchase", Purchase, "@Authorize", Authorize, "@TranCode", this.TranCode, "@RecordNo", RecordNo, "@AvsResult", this.AvsResult, "@RefNo", RefNo);
                    }

                    DB.Close();
                }
                else
                {
                    this.responseDetail = xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText + " : " + xmlRespond.GetElementsByTagName("TextResponse")[0].InnerText;
                    this.Result = false;
                }
            }

            if (this.Method == "VoidReturn")
            {
                this.responseDetail = "";
                XmlDocument xmlRespond = new XmlDocument();
                xmlRespond.LoadXml(ReturnStr);
                if (xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText == "Approved")
                {
                    this.Result = true;
                    TripleDES des = new TripleDES();
                    // InvoiceNo is parsed without a try; a missing or non-numeric value throws to
                    // the caller.
                    int InvoiceID = int.Parse(xmlRespond.GetElementsByTagName("InvoiceNo")[0].InnerText);
                    string RecordNo = string.Empty;
                    string RefNo = string.Empty;
                    String Purchase = string.Empty;
                    String Authorize = string.Empty;
                    try
                    {
                        Purchase = xmlRespond.GetElementsByTagName("Purchase")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        Authorize = xmlRespond.GetElementsByTagName("Authorize")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        RecordNo = xmlRespond.GetElementsByTagName("RecordNo")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        RefNo = xmlRespond.GetElementsByTagName("RefNo")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                    // The row is marked void, and its amounts and codes are replaced from the
                    // reply.
                    string sqlStr = "update credittransinfomps set IsVoid = true " +
                        ",AmountPurchase = @Purchase" +
                        ",AmountAuthorize = @Authorize" +
                        ",RefNo = @RefNo" +
                        ",RecordNo = @RecordNo" +
                        ",TranCode = 'VoidReturn' where InvoiceID = " + InvoiceID;
                    UpdateWithParameters(DB, sqlStr, "@Purchase", Purchase, "@Authorize", Authorize, "@RefNo", RefNo, "@RecordNo", RecordNo);
                    DB.Close();
                }
                else
                {
                    this.responseDetail = xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText + " : " + xmlRespond.GetElementsByTagName("TextResponse")[0].InnerText;
                    this.Result = false;
                }
            }

            // Swipe Adjust updates the row named by the reply in the same way as the key-in Adjust
            // branch.
            if (this.Method == "Adjust")
            {
                this.responseDetail = "";
                XmlDocument xmlRespond = new XmlDocument();
                xmlRespond.LoadXml(ReturnStr);
                if (xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText == "Approved")
                {
                    this.Result = true;
                    TripleDES des = new TripleDES();
                    // Parsed without a try, so a bad InvoiceNo throws to the caller.
                    int InvoiceID = int.Parse(xmlRespond.GetElementsByTagName("InvoiceNo")[0].InnerText);
                    string RecordNo = string.Empty;
                    string RefNo = string.Empty;
                    String Purchase = string.Empty;
                    String Authorize = string.Empty;
                    String Gratuity = string.Empty;
                    AuthCode = string.Empty;
                    try
                    {
                        Purchase = xmlRespond.GetElementsByTagName("Purchase")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        Gratuity = xmlRespond.GetElementsByTagName("Gratuity")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        AuthCode = xmlRespond.GetElementsByTagName("AuthCode")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        Authorize = xmlRespond.GetElementsByTagName("Authorize")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        RecordNo = xmlRespond.GetElementsByTagName("RecordNo")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        RefNo = xmlRespond.GetElementsByTagName("RefNo")[0].InnerText;
                    }
                    catch (System.Exception) { }
                    IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
                    // The row is marked captured with TranCode PreAuthCapture, isadjusting 2 and
                    // PostTimeStamp now.
                    string sqlStr = "update credittransinfomps set IsCaptured = true" +
                        ", AmountPurchase = @Purchase" +
                        ",AmountAuthorize = @Authorize" +
                        ",AmountGratuity = @Gratuity" +
                        ",PostTimeStamp = current_timestamp " +
                        ",AuthCode = @AuthCode" +
                        ",RefNo = @RefNo" +
                        ",RecordNo = @RecordNo" +
                        ",TranCode = 'PreAuthCapture', isadjusting=2 where InvoiceID = " + InvoiceID;
                    UpdateWithParameters(DB, sqlStr, "@Purchase", Purchase, "@Authorize", Authorize, "@Gratuity", Gratuity,
                        "@AuthCode", AuthCode, "@RefNo", RefNo, "@RecordNo", RecordNo);
                    DB.Close();
                }
                else
                {
                    this.responseDetail = xmlRespond.GetElementsByTagName("CmdStatus")[0].InnerText + " : " + xmlRespond.GetElementsByTagName("TextResponse")[0].InnerText;
                    this.Result = false;
                }
            }
        }

        /// <summary>
        /// Splits raw card text into Track2, ACcountNum, ExpDate and the two name fields. It
        /// returns true once they are set, and false with no field changed when the text has too
        /// few parts.
        /// </summary>
        public bool ParseInfo(string Cardinfo)
        {

            string sDelims = "%^?;=";
            // The general split on %, ^, ?, ; and = must give at least eight pieces. For text
            // shaped like %B…^LAST/FIRST^…?;N=E…?, the leading % yields an empty first piece, so
            // piece 2 is the name.
            string[] temp = Cardinfo.Split(sDelims.ToCharArray());
            if (temp.Length >= 8)
            {


                string sDelims2 = ";";
                string[] temp2 = Cardinfo.Split(sDelims2.ToCharArray());
                // Track2 is the text after the first semicolon with trailing question marks
                // removed. Text without a semicolon makes temp2[1] throw, and nothing here catches
                // it.
                this.Track2 = temp2[1].TrimEnd('?');
                string s2Delims2 = "=";
                string[] temp3 = this.Track2.Split(s2Delims2.ToCharArray());
                this.ACcountNum = temp3[0];
                // The first four characters after the equals sign are swapped in pairs, so abcd
                // becomes cdab. Fewer than four characters make Substring throw to the caller.
                this.ExpDate = temp3[1].Substring(2, 2) + temp3[1].Substring(0, 2);

                String sDelims3 = "/ ";
                // The name splits on slash and space: LAST/FIRST M gives LastName LAST and
                // FirstName FIRST, and the third piece is ignored.
                string[] temp4 = temp[2].Split(sDelims3.ToCharArray());

                this.LastName = temp4[0];
                if (temp4.Length > 1)
                    this.FirstName = temp4[1];
                else
                    this.FirstName = "";
                return true;

            }
            return false;


        }

        /// <summary>
        /// This function called by multiple thread method, downloading and querying data from database. IDbConnection was selected separately.
        /// </summary>
        private void InitDataBase()
        {
            // All five reads share this connection, which is closed after the last table is
            // filled. Each field is assigned only when its own read returns.
            IDbConnection DB = GlobalLib.InitDB(CNN.GetConnectionString());
            // Loads the whole table; the four later reads select the same columns filtered by
            // TranCode PreAuth, Sale, PreAuthCapture and Return.
            string sqlstr = "Select InvoiceID,AcctNo,ExpDate,Track2,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps";
            CreditTransInfoMPS = GlobalLib.TableFill(DB, sqlstr, null);
            sqlstr = "Select InvoiceID,AcctNo,ExpDate,Track2,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where TranCode = 'PreAuth'";
            CreditTransInfoMPSPreAuth = GlobalLib.TableFill(DB, sqlstr, null);
            sqlstr = "Select InvoiceID,AcctNo,ExpDate,Track2,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where TranCode = 'Sale'";
            CreditTransInfoMPSSale = GlobalLib.TableFill(DB, sqlstr, null);
            sqlstr = "Select InvoiceID,AcctNo,ExpDate,Track2,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where TranCode = 'PreAuthCapture'";
            CreditTransInfoMPSPreAuthCapture = GlobalLib.TableFill(DB, sqlstr, null);
            sqlstr = "Select InvoiceID,AcctNo,ExpDate,Track2,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where TranCode = 'Return'";
            CreditTransInfoMPSReturn = GlobalLib.TableFill(DB, sqlstr, null);
            // Reached only if every read succeeded. An exception in any read leaves the remaining
            // fields null and ends this background method.
            DB.Close();

        }
    }
}
