/*
 * Builds request XML for card transactions from a template file and stored transaction data, and
 * reads response XML back into a CreditTransactionResponse. A subclass sets XmlPath and implements
 * setAccountInfo. A setXmlInfo overload loads the template, queries the credittransinfomps row for
 * the invoice, writes the merchant, terminal and host settings, copies the stored account fields
 * into a CreditTransactionInfo for the subclass to write, then fills amounts and reference values.
 * The fill helpers and parseXml check that a tag exists and write or read only its first match.
 * Most steps log exceptions as warnings instead of throwing, and setXmlInfo returns null when a
 * step outside those helpers fails.
 */
using System;
using System.Data;
using System.Xml;
using CommonBase;

namespace NorraRo
{
    /// <summary>
    /// Subclasses must assign XmlPath before calling either setXmlInfo overload, because both begin
    /// by loading the template from that path.
    /// </summary>
    public abstract class AbstractCreditCardXml
    {
        public static string connStr = "server=localhost;user id=jalnoto; password=<password>; database=jalnoto; pooling=false";
        private string mXmlPath;

        private NetepayCreditSet myNetepayCreditSetting = new NetepayCreditSet();

        /// <summary>
        /// Path of the XML template that both setXmlInfo overloads load into the caller's document;
        /// the template decides which of the optional tags get filled.
        /// </summary>
        public string XmlPath
        {
            get
            {
                return mXmlPath;
            }
            set
            {
                mXmlPath = value;
            }
        }

        /// <summary>
        /// Protected, so instances exist only as subclasses that supply setAccountInfo.
        /// </summary>
        protected AbstractCreditCardXml()
        {
        }       
        
        /**
         * 此部分在於為了各   credit 的公司傳來要填入的差異化功能而使用，
         */
        public abstract void setAccountInfo(XmlDocument vXmlInfo, CreditTransactionInfo pCreditTransactionInfo);

        public void fillCreditCardXml(XmlDocument vXmlInfo, DataTable pTempDataTable)
        {
            try
            {
                // The existence check matters because an XmlNodeList indexer returns null for a
                // missing index, so setting InnerText on an absent tag would throw and skip every
                // later tag.
                if (existedTagName(vXmlInfo, "InvoiceNo"))
                {
                    vXmlInfo.GetElementsByTagName("InvoiceNo")[0].InnerText = Convert.ToString(pTempDataTable.Rows[0]["InvoiceID"]);                    
                }

                if (existedTagName(vXmlInfo, "CardType"))
                {
                    vXmlInfo.GetElementsByTagName("CardType")[0].InnerText = Convert.ToString(pTempDataTable.Rows[0]["CardType"]);
                }

                if (existedTagName(vXmlInfo, "RecordNo"))
                {
                    vXmlInfo.GetElementsByTagName("RecordNo")[0].InnerText = Convert.ToString(pTempDataTable.Rows[0]["RecordNo"]);                    
                }

                if (existedTagName(vXmlInfo, "Purchase"))
                {
                    vXmlInfo.GetElementsByTagName("Purchase")[0].InnerText = Utils.StringFormat(Convert.ToDouble(pTempDataTable.Rows[0]["AmountPurchase"]), "0.00");                    
                }

                if (existedTagName(vXmlInfo, "Authorize"))
                {
                    vXmlInfo.GetElementsByTagName("Authorize")[0].InnerText = Utils.StringFormat(Convert.ToDouble(pTempDataTable.Rows[0]["AmountAuthorize"]), "0.00");                    
                }

                if (existedTagName(vXmlInfo, "Gratuity"))
                {
                    vXmlInfo.GetElementsByTagName("Gratuity")[0].InnerText = Utils.StringFormat(Convert.ToDouble(pTempDataTable.Rows[0]["AmountGratuity"]), "0.00");                    
                }

                if (existedTagName(vXmlInfo, "Tax"))
                {
                    vXmlInfo.GetElementsByTagName("Tax")[0].InnerText = Utils.StringFormat(Convert.ToDouble(pTempDataTable.Rows[0]["AmountTax"]), "0.00");
                }

                if (existedTagName(vXmlInfo, "RefNo"))
                {
                    vXmlInfo.GetElementsByTagName("RefNo")[0].InnerText = Convert.ToString(pTempDataTable.Rows[0]["RefNo"]);
                }

                if (existedTagName(vXmlInfo, "AuthCode"))
                {
                    vXmlInfo.GetElementsByTagName("AuthCode")[0].InnerText = Convert.ToString(pTempDataTable.Rows[0]["AuthCode"]);
                }

                if (existedTagName(vXmlInfo, "AcqRefData"))
                {
                    vXmlInfo.GetElementsByTagName("AcqRefData")[0].InnerText = Convert.ToString(pTempDataTable.Rows[0]["AcqRefData"]);                    
                }
            }
            catch (Exception e)
            {
                GlobalFunctions.WriteWarningLog("Error Message:" + e.Message);
                GlobalFunctions.WriteWarningLog("Error Message:" + e.StackTrace);
            }
        }        

        /// <summary>
        /// Fills from a caller-supplied transaction object instead of the table and has no CardType
        /// or Tax step. In the CreditTransactionInfo overload of setXmlInfo it runs before the
        /// table overload, so for any tag both write, the stored row's value wins.
        /// </summary>
        public void fillCreditCardXml(XmlDocument vXmlInfo, CreditTransactionInfo pCreditTransactionInfo)
        {
            try
            {
                if (existedTagName(vXmlInfo, "InvoiceNo"))
                {
                    vXmlInfo.GetElementsByTagName("InvoiceNo")[0].InnerText = pCreditTransactionInfo.InvoiceID.ToString();
                }

                if (existedTagName(vXmlInfo, "RecordNo"))
                {
                    vXmlInfo.GetElementsByTagName("RecordNo")[0].InnerText = pCreditTransactionInfo.RecordNo;
                }

                if (existedTagName(vXmlInfo, "Purchase"))
                {
                    vXmlInfo.GetElementsByTagName("Purchase")[0].InnerText = Utils.StringFormat(pCreditTransactionInfo.AmountPurchase, "0.00");
                }

                if (existedTagName(vXmlInfo, "Authorize"))
                {
                    vXmlInfo.GetElementsByTagName("Authorize")[0].InnerText = Utils.StringFormat(pCreditTransactionInfo.AmountAuthorize, "0.00");
                }

                if (existedTagName(vXmlInfo, "Gratuity"))
                {
                    vXmlInfo.GetElementsByTagName("Gratuity")[0].InnerText = Utils.StringFormat(Convert.ToDouble(pCreditTransactionInfo.AmountGratuity), "0.00");
                }

                if (existedTagName(vXmlInfo, "RefNo"))
                {
                    vXmlInfo.GetElementsByTagName("RefNo")[0].InnerText = pCreditTransactionInfo.RefNo;
                }

                if (existedTagName(vXmlInfo, "AuthCode"))
                {
                    vXmlInfo.GetElementsByTagName("AuthCode")[0].InnerText = pCreditTransactionInfo.AuthCode;
                }

                if (existedTagName(vXmlInfo, "AcqRefData"))
                {
                    vXmlInfo.GetElementsByTagName("AcqRefData")[0].InnerText = pCreditTransactionInfo.AcqRefData;
                }
            }
            catch (Exception e)
            {
                GlobalFunctions.WriteWarningLog("Error Message:" + e.Message);
                GlobalFunctions.WriteWarningLog("Error Message:" + e.StackTrace);
            }
        }

        /// <summary>
        /// Writes merchant, terminal and host values from the static settings on CreditFunction.
        /// The tags are not checked first, so if MerchantID is missing the NullReferenceException
        /// is logged and TerminalID and IpAddress are left as in the template.
        /// </summary>
        public void setServerInfo(XmlDocument vXmlInfo)
        {
            try
            {
                vXmlInfo.GetElementsByTagName("MerchantID")[0].InnerText = CreditFunction.myNetepayCreditSetting.merchanetid;
                vXmlInfo.GetElementsByTagName("TerminalID")[0].InnerText = CreditFunction.myNetepayCreditSetting.terminalid;
                vXmlInfo.GetElementsByTagName("IpAddress")[0].InnerText = CreditFunction.myNetepayCreditSetting.hostip;
            }
            catch (Exception e)
            {
                GlobalFunctions.WriteWarningLog("Error Message:" + e.Message);
                GlobalFunctions.WriteWarningLog("Error Message:" + e.StackTrace);
            }
        }

        /// <summary>
        /// Marks the request as administrative; it only works after the template is loaded, because
        /// a later Load would replace this value.
        /// </summary>
        public void setAdminInfo(XmlDocument vXmlInfo)
        {
            try
            {
                vXmlInfo.GetElementsByTagName("TranType")[0].InnerText = "Administrative";
            }
            catch (Exception e)
            {
                GlobalFunctions.WriteWarningLog("Error Message:" + e.Message);
                GlobalFunctions.WriteWarningLog("Error Message:" + e.StackTrace);
            }
        }

        //取得  帳戶基本相關資訊  (加密數的欄位  自行  抓出來另外   解密使用)
        private void makAccountInfo(CreditTransactionInfo vCTI, DataTable pTempDataTable)
        {
            // A null or empty table leaves vCTI untouched, so its account fields keep whatever the
            // caller set; only the first row is read.
            if (pTempDataTable != null && pTempDataTable.Rows.Count > 0)
            {
                vCTI.ACcountNum = Convert.ToString(pTempDataTable.Rows[0]["AcctNo"]);
                vCTI.ExpDate = Convert.ToString(pTempDataTable.Rows[0]["ExpDate"]);
                vCTI.Address = Convert.ToString(pTempDataTable.Rows[0]["AvsAddress"]);
                vCTI.ZipCode = Convert.ToString(pTempDataTable.Rows[0]["AvsZip"]);
                vCTI.Track2 = Convert.ToString(pTempDataTable.Rows[0]["Track2"]);
            }
        }
        
        /// <summary>
        /// Order matters: Load replaces the document's whole content, server and account info
        /// follow, and the table fill runs last. setServerInfo and fillCreditCardXml catch their
        /// own errors, so only failures in Load, the query or setAccountInfo reach this catch.
        /// </summary>
        public XmlDocument setXmlInfo(XmlDocument pxmlInfo, int pInvoiceId)
        {
            try
            {
                // Anything the caller put into pxmlInfo before this call is discarded here.
                pxmlInfo.Load(this.XmlPath);

                DataTable pTempDataTable = getCreditTransDataTable(pInvoiceId);
                setServerInfo(pxmlInfo);

                CreditTransactionInfo vCTI = new CreditTransactionInfo();
                // This must run before setAccountInfo so that the subclass receives the account
                // number, expiry, AVS fields and Track2 from the stored row.
                makAccountInfo(vCTI, pTempDataTable);

                setAccountInfo(pxmlInfo, vCTI);
                fillCreditCardXml(pxmlInfo, pTempDataTable);
            }
            catch (Exception e)
            {
                // The caller's document object may already be partly loaded, but the returned
                // reference is null, so callers must test the result.
                pxmlInfo = null;
                GlobalFunctions.WriteWarningLog("Error Message:" + e.Message);
                GlobalFunctions.WriteWarningLog("Error Message:" + e.StackTrace);
            }
            return pxmlInfo;
        }

        /// <summary>
        /// Opens a connection through GlobalLib, reads every stored column for the invoice, closes
        /// the connection and returns the table, which has no rows when the invoice is unknown. The
        /// int id is concatenated as plain digits, e.g. 42 gives "InvoiceID =42".
        /// </summary>
        public DataTable getCreditTransDataTable(int pInvoiceId)
        {
            IDbConnection conn = null;

            conn = GlobalLib.InitDB(CNN.GetConnectionString());
            String sqlword = "Select InvoiceID,AcctNo,Track2,ExpDate,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where InvoiceID =" + pInvoiceId;
            DataTable pDataTable = new DataTable();

            pDataTable = GlobalLib.TableFill(conn, sqlword, null);

            conn.Close();

            return pDataTable;
        }

        /// <summary>
        /// setAdminInfo must come after setXmlInfo, because the Load inside setXmlInfo would
        /// overwrite TranType. The same document object is returned whether or not setXmlInfo
        /// succeeded.
        /// </summary>
        public XmlDocument setXmlAdminInfo(XmlDocument pxmlInfo, CreditTransactionInfo pCreditTransactionInfo)
        {
            setXmlInfo(pxmlInfo, pCreditTransactionInfo);
            setAdminInfo(pxmlInfo);
            return pxmlInfo;
        }

        /// <summary>
        /// Changes the caller's object: when a stored row exists, makAccountInfo overwrites its
        /// account number, expiry, address, zip and Track2. CardType and Tax are written only from
        /// the table.
        /// </summary>
        public XmlDocument setXmlInfo(XmlDocument pxmlInfo, CreditTransactionInfo pCreditTransactionInfo)
        {
            try
            {
                pxmlInfo.Load(this.XmlPath);                
                DataTable pTempDataTable = getCreditTransDataTable(pCreditTransactionInfo.InvoiceID);
                setServerInfo(pxmlInfo);
                makAccountInfo(pCreditTransactionInfo, pTempDataTable);

                setAccountInfo(pxmlInfo, pCreditTransactionInfo);
                fillCreditCardXml(pxmlInfo, pCreditTransactionInfo);
                fillCreditCardXml(pxmlInfo, pTempDataTable);
            }
            catch (Exception e)
            {
                pxmlInfo = null;
                GlobalFunctions.WriteWarningLog("Error Message:" + e.Message);
                GlobalFunctions.WriteWarningLog("Error Message:" + e.StackTrace);
            }
            return pxmlInfo;
        }

        /// <summary>
        /// Searches the whole document for elements with this name at any depth; true when there is
        /// at least one match.
        /// </summary>
        public bool existedTagName(XmlDocument pXmlResponse, string pTagName)
        {
            bool Flag = false;

            if (pXmlResponse.GetElementsByTagName(pTagName).Count > 0)
            {
                Flag = true;
            }

            return Flag;
        }

        // Credit Card.xml  解析   commit response 
        public CreditTransactionResponse parseXml(XmlDocument pXmlResponse)
        {
            // Tags that are absent leave the response field at its default. The int.Parse and
            // double.Parse calls are outside any try, so a non-numeric InvoiceNo, BatchItemCount
            // or NetBatchTotal throws FormatException to the caller. Amounts, gratuity and tax
            // stay strings.
            CreditTransactionResponse pCreditTransactionResponse = new CreditTransactionResponse();                      
            
            if (existedTagName(pXmlResponse, "InvoiceNo"))
            {
                pCreditTransactionResponse.InvoiceID = int.Parse(pXmlResponse.GetElementsByTagName("InvoiceNo")[0].InnerText);
            }

            if (existedTagName(pXmlResponse, "AcctNo"))
            {
                pCreditTransactionResponse.AcctNo = pXmlResponse.GetElementsByTagName("AcctNo")[0].InnerText;
            }

            if (existedTagName(pXmlResponse, "ExpDate"))
            {
                pCreditTransactionResponse.ExpDate = pXmlResponse.GetElementsByTagName("ExpDate")[0].InnerText;
            }

            // The response's Zip tag is stored in the AvsZip field.
            if (existedTagName(pXmlResponse, "Zip"))
            {
                pCreditTransactionResponse.AvsZip = pXmlResponse.GetElementsByTagName("Zip")[0].InnerText;
            }

            if (existedTagName(pXmlResponse, "CardType"))
            {
                pCreditTransactionResponse.CardType = pXmlResponse.GetElementsByTagName("CardType")[0].InnerText;
            }

            if (existedTagName(pXmlResponse, "Purchase"))
            {
                pCreditTransactionResponse.AmountPurchase = pXmlResponse.GetElementsByTagName("Purchase")[0].InnerText;
            }

            if (existedTagName(pXmlResponse, "Authorize"))
            {
                pCreditTransactionResponse.AmountAuthorize = pXmlResponse.GetElementsByTagName("Authorize")[0].InnerText;
            }

            if (existedTagName(pXmlResponse, "TranCode"))
            {
                pCreditTransactionResponse.TranCode = pXmlResponse.GetElementsByTagName("TranCode")[0].InnerText;
            }

            if (existedTagName(pXmlResponse, "AuthCode"))
            {
                pCreditTransactionResponse.AuthCode = pXmlResponse.GetElementsByTagName("AuthCode")[0].InnerText;
            }

            if (existedTagName(pXmlResponse, "AcqRefData"))
            {
                pCreditTransactionResponse.AcqRefData = pXmlResponse.GetElementsByTagName("AcqRefData")[0].InnerText;
            }

            if (existedTagName(pXmlResponse, "RecordNo"))
            {
                pCreditTransactionResponse.RecordNo = pXmlResponse.GetElementsByTagName("RecordNo")[0].InnerText;
            }

            if (existedTagName(pXmlResponse, "CVVResult"))
            {
                pCreditTransactionResponse.CVVResult = pXmlResponse.GetElementsByTagName("CVVResult")[0].InnerText;
            }

            if (existedTagName(pXmlResponse, "AvsResult"))
            {
                pCreditTransactionResponse.AvsResult = pXmlResponse.GetElementsByTagName("AvsResult")[0].InnerText;
            }

            if (existedTagName(pXmlResponse, "RefNo"))
            {
                pCreditTransactionResponse.RefNo = pXmlResponse.GetElementsByTagName("RefNo")[0].InnerText;
            }

            if (existedTagName(pXmlResponse, "OperatorID"))
            {
                pCreditTransactionResponse.OperatorID = pXmlResponse.GetElementsByTagName("OperatorID")[0].InnerText;

                // A present but empty OperatorID becomes "1"; if the tag is missing, OperatorID
                // stays unset.
                if ((null == pCreditTransactionResponse.OperatorID || "" == pCreditTransactionResponse.OperatorID))
                {
                    pCreditTransactionResponse.OperatorID = "1";
                }
            }

            if (existedTagName(pXmlResponse, "Gratuity"))
            {
                pCreditTransactionResponse.Gratuity = pXmlResponse.GetElementsByTagName("Gratuity")[0].InnerText;
            }

            if (existedTagName(pXmlResponse, "Tax"))
            {
                pCreditTransactionResponse.Tax = pXmlResponse.GetElementsByTagName("Tax")[0].InnerText;
            }

            if (existedTagName(pXmlResponse, "BatchNo"))
            {
                pCreditTransactionResponse.BatchNo = pXmlResponse.GetElementsByTagName("BatchNo")[0].InnerText;
            }

            if (existedTagName(pXmlResponse, "BatchItemCount"))
            {
                // A value such as "3.0" makes int.Parse throw FormatException here.
                pCreditTransactionResponse.BatchItemCount = int.Parse(pXmlResponse.GetElementsByTagName("BatchItemCount")[0].InnerText); //item count  不可以有小數點  所以  
            }

            if (existedTagName(pXmlResponse, "NetBatchTotal"))
            {
                // double.Parse uses the current culture, so the decimal separator it accepts
                // depends on the machine's settings.
                pCreditTransactionResponse.NetBatchTotal = double.Parse(pXmlResponse.GetElementsByTagName("NetBatchTotal")[0].InnerText);
            }

            return pCreditTransactionResponse;
        }
    }
}
