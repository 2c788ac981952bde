/*
 * Sends payment, batch and manage requests through POSLink and records the outcomes in MySQL
 * tables. The constructor reads commsetting.ini into pg's communication settings. Callers then
 * fill the public request fields and call ProcessCreditCard, which builds a PaymentRequest and
 * hands off to Run1. Run1 either sends the request or, when the isFakeIPN flag is set, fills the
 * response fields with fixed values; SaveTransResult then writes credittransinfonfc and, depending
 * on TransType, inserts or updates credittransinfomps. ProcessBatch shows a wait form on a second
 * thread while the batch request runs, and outcomes reach callers through public fields such as
 * result_code, ResultCode and CNN.NFCTransOK.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LanriRo;
using POSLink;
using Common;

namespace NorraRo
{
    /// <summary>
    /// Credit Class
    /// </summary>
    public class creditNFC
    {
        /// <summary>
        /// Holds the PaymentResponse read after an OK ProcessTrans in Run1; its values are copied
        /// into the public response fields below.
        /// </summary>
        private POSLink.PaymentResponse paymentResponse;
        /// <summary>
        /// Passed straight into the payment request; TransType also selects the credittransinfomps
        /// statement in SaveTransResult and, in fake mode, where Run1 takes its amounts from.
        /// </summary>
        public int TenderType;
        public int TransType;
        /// <summary>
        /// Set from the ProcessTrans code and message, then overwritten by ResultCode and ResultTxt
        /// in Run1 when a payment response arrives; callers read these for the outcome.
        /// </summary>
        public string result_code = "";
        public string result_txt = "";
        /// <summary>
        /// Shown modally by run3 on its own thread during ProcessBatch, and hidden from the batch
        /// thread once the request returns.
        /// </summary>
        WaitForm waitform_sample1 = new WaitForm();
        /// <summary>
        /// Receives its CommSetting in the constructor; each operation assigns one request property
        /// on it and then calls ProcessTrans.
        /// </summary>
        public POSLink.PosLink pg = new POSLink.PosLink();
        private POSLink.ProcessTransResult result = new POSLink.ProcessTransResult();
        /// <summary>
        /// Replaced by the TIMEOUT entry of commsetting.ini, where -1 becomes 120000.
        /// </summary>
        public int OpTimeout = 10000;

        /// <summary>
        /// Original invoice whose credittransinfomps rows are marked void by SaveTransResult for
        /// TransType 4, 15, 16, 17 and 19; stays -1 unless the caller sets it.
        /// </summary>
        public int InvoiceID1 = -1;
        public string Amount = "";                                         // Must be exactly 2 decimal places
        public string CashBackAmt = "";
        public string OrigRefNum = "";
        public string InvNum = "";                                          //Invoice Number
        public string ClerkID = "";                                          //Operator ID
        public string TipAmt = "";                                          // Must be exactly 2 decimal places
        public string TaxAmt = "";                                          // Must be exactly 2 decimal places
        /// <summary>
        /// Filled by the constructor from GlobalFunctions.getmac(), sent only when non-empty, and
        /// stored in the TransactionIDVCode column.
        /// </summary>
        public string ECRRefNum = "";
        public string PONum = "";                                          //Purchase Order Num
        /// <summary>
        /// Cut to 32 characters by ProcessCreditCard before it is sent.
        /// </summary>
        public string Street = "";
        public string Zip = "";
        /// <summary>
        /// ProcessCreditCard adds or strips the SignatureCapture tag here depending on the
        /// ECRSignatureCapture flag and TransType.
        /// </summary>
        public string ExtData = "";
        /// <summary>
        /// Sent with the request; for TransType 3 it is also stored in the RefNo column.
        /// </summary>
        public string AuthCode = "";

        /// <summary>
        /// The fields from here to EDCType are copied from the terminal response, or set to fixed
        /// values in fake mode, and are read by SaveTransResult.
        /// </summary>
        public string ResultCode = "";                                        //Response
        public string ResultTxt = "";
        public string RefNum = "";
        public string AvsResponse = "";
        public string CvResponse = "";
        public string Timestamp = "";
        public string HostCode = "";
        public string RequestedAmt = "";                                 // Exactly 2 decimal places
        public string ApprovedAmt = "";                                  // Exactly 2 decimal places
        public string RemainingBalance = "";                              // Exactly 2 decimal places
        public string ExtraBalance = "";                                  // Exactly 2 decimal places
        public string HostResponse = "";
        /// <summary>
        /// Trimmed when copied; cases 1 and 6 store only its last four characters in CClastfor,
        /// e.g. "12345678" gives "5678".
        /// </summary>
        public string BogusAccountNum = "";
        public string CardType = "";
        public string Message = "";
        /// <summary>
        /// Tag-formatted text; SaveTransResult pulls PLEntryMode, ExpDate and PLNameOnCard out of
        /// it by searching for the tags.
        /// </summary>
        public string ResponseExtData = "";
        public string ResponseAuthCode = "";
        /// <summary>
        /// Passed into batch and signature requests as given.
        /// </summary>
        public int EDCType = 0;

        /// <summary>
        /// Batch request inputs and the totals copied back from the BatchResponse; ProcessBatch
        /// does nothing while BatchTimestamp is empty.
        /// </summary>
        public int BatchTransType = 1;
        public string BatchTimestamp = "";                               //Report Timestamp
        public string CreditCount = "";
        public string CreditAmount = "";
        public string DebitCount = "";
        public string DebitAmount = "";
        public string TID = "";
        public string MID = "";
        public string HostTraceNum = "";
        public string BatchNum = "";

        /// <summary>
        /// Filled by SaveTransResult from ResponseExtData and written to credittransinfomps.
        /// </summary>
        public string FirstName = "";
        public string LastName = "";
        public string ExpDate = "";
        public int CustomerID = -1;
        public string CreditHolder = "";
        /// <summary>
        /// Read only in fake mode, as the amount for TransType 15 to 19 and as the approved amount
        /// for TransType 10.
        /// </summary>
        public string TestAmount = "";
        /// <summary>
        /// Set by getECRSN and used in warning logs; the host column in every SQL statement uses
        /// CNN.ECRSN instead.
        /// </summary>
        public string ECRSN = "";

        public string SignatureCapture = "";
        /// <summary>
        /// Comm settings are loaded first so pg is configured before any request is sent, and
        /// result_code and result_txt start empty.
        /// </summary>
        public creditNFC()
        {
            NFCcommsetting();
            ECRRefNum = GlobalFunctions.getmac();
            result_code = "";
            result_txt = "";
        }
        private void threadTrans()
        {
        }
        /// <summary>
        /// Runs the request that ProcessCreditCard already placed on pg and copies the outcome into
        /// the public fields. CNN.NFCTransOK is set to 1 at the end, which the fake path and every
        /// OK ProcessTrans result reach, including a missing response or a non-"000000" result
        /// code; a timeout or any other error returns first and leaves the 0 set by
        /// ProcessCreditCard.
        /// </summary>
        private void Run1()
        {
            if (CNN.boolConfig("isFakeIPN"))
            {
                double dd = 0;
                // TransType 15 to 19 take the amount from TestAmount, every other type from
                // Amount.
                if (TransType>14 && TransType<20)
                {
                    dd = Convert.ToDouble(TestAmount);
                }
                else
                {
                    dd = Convert.ToDouble(Amount);
                }
                // Amounts are reported in cents, e.g. "12.50" becomes 1250 and then the string
                // "1250".
                dd = dd * 100;
                string strAmount = System.Convert.ToString(dd);
                ResultCode = "000000";
                ResultTxt = "OK";
                RefNum = "10";
                AvsResponse = "";
                CvResponse = "";
                Timestamp = "20150707155321";
                HostCode = "88888888";
                RequestedAmt = strAmount;
                ApprovedAmt = strAmount;
                // For TransType 10 the approved amount is recomputed from TestAmount, so it can
                // differ from the requested amount.
                if (TransType == 10)
                {
                    dd = Convert.ToDouble(TestAmount);
                    dd = dd * 100;
                    strAmount = System.Convert.ToString(dd);
                    ApprovedAmt = strAmount;
                }
                RemainingBalance = "12048";
                ExtraBalance = "2022";
                HostResponse = "0";
                BogusAccountNum = "8568";
                CardType = "MASTERCARD";
                Message = "APPROVED TEST";
                ResponseExtData = "<PLCardPresent>0</PLCardPresent><PLEntryMode>1</PLEntryMode><PLNameOnCard>FDCS TEST CARD /MC</PLNameOnCard><AmountDue>0</AmountDue><TipAmount>0</TipAmount><CashBackAmout>0</CashBackAmout><MerchantFee>0</MerchantFee><TaxAmount>0</TaxAmount><ExpDate>0419</ExpDate><ECRRefNum>001AA001F2BE</ECRRefNum>";
                // Auth code is the first six digits of 100000 + InvNum + TransType, e.g. InvNum
                // "25" and TransType 1 give 100026, so "100026"; InvNum must parse as an integer
                // or Convert.ToInt32 throws.
                string s1 = (100000 + Convert.ToInt32(InvNum) + TransType).ToString().Substring(0, 6);
                ResponseAuthCode = s1;
                if (TransType == 3) ResponseAuthCode = "";
                result_code = "000000";
                result_txt = "OK";
                // Saved without a result-code check because the fixed result code here is always
                // "000000".
                SaveTransResult();

                string s = "ProcessCreditCard Response for InvNum=" + InvNum + " PONum=" + PONum;
                s += ":ResultCode=" + ResultCode + "|ResultTxt=" + ResultTxt + "|RefNum=" + RefNum;
                s += "|RequestedAmt=" + RequestedAmt + "|ApprovedAmt=" + ApprovedAmt + "|CardType=" + CardType + "|ResponseAuthCode=" + ResponseAuthCode;
                s += "|AvsResponse=" + AvsResponse + "|CvResponse=" + CvResponse;
                s += "|Timestamp=" + Timestamp + "|HostCode=" + HostCode + "|RemainingBalance=" + RemainingBalance;
                s += "|ExtraBalance=" + ExtraBalance + "|HostResponse=" + HostResponse + "|BogusAccountNum=" + BogusAccountNum;
                s += "|Message=" + Message + "|ResponseExtData=" + ResponseExtData;
                GlobalFunctions.WriteLog(s);
            }
            else
            {
                // result.Code separates OK, TimeOut and other failures, and only the OK branch
                // reads a PaymentResponse.
                result = pg.ProcessTrans();
                result_code = result.Code.ToString();
                result_txt = result.Msg;
                if (result.Code == POSLink.ProcessTransResultCode.OK)
                {
                    paymentResponse = pg.PaymentResponse;
                    // A response whose ResultCode is null is handled like a missing response and
                    // only logged.
                    if (paymentResponse != null && paymentResponse.ResultCode != null)
                    {
                        ResultCode = paymentResponse.ResultCode;
                        ResultTxt = paymentResponse.ResultTxt;
                        RefNum = paymentResponse.RefNum;
                        AvsResponse = paymentResponse.AvsResponse;
                        CvResponse = paymentResponse.CvResponse;
                        Timestamp = paymentResponse.Timestamp;
                        HostCode = paymentResponse.HostCode;
                        RequestedAmt = paymentResponse.RequestedAmount;
                        ApprovedAmt = paymentResponse.ApprovedAmount;

                        RemainingBalance = paymentResponse.RemainingBalance;  // Exactly 2 decimal places
                        ExtraBalance = paymentResponse.ExtraBalance;      // Exactly 2 decimal places
                        HostResponse = paymentResponse.HostResponse;
                        BogusAccountNum = paymentResponse.BogusAccountNum.Trim();
                        CardType = paymentResponse.CardType;
                        Message = paymentResponse.Message;
                        // Quotes become spaces before the text is stored or logged.
                        ResponseExtData = paymentResponse.ExtData.Replace("'", " ").Replace("\"", " ");
                        ResponseAuthCode = paymentResponse.AuthCode;
                        result_code = ResultCode;
                        result_txt = ResultTxt;
                        // Only a ResultCode of "000000" is written to the database; any other code
                        // is only logged below.
                        if (ResultCode == "000000")
                        {
                            // Saved before the signature step so that the credittransinfonfc and
                            // credittransinfomps rows exist when the signature updates below run.
                            SaveTransResult();

                            // The signature is fetched only when the ECRSignatureCapture flag is
                            // set and the response text contains SignStatusNum 1.
                            if (CNN.boolConfig("ECRSignatureCapture") && ResponseExtData.IndexOf("<SignStatusNum>1</SignStatusNum>") != -1)
                            {
                                int j;
                                // Keeps everything before the last backslash of the executable
                                // path and adds \picture\, e.g. C:\App\pos.exe gives
                                // C:\App\picture\.
                                j = Application.ExecutablePath.LastIndexOf('\\');
                                string SaveDir = Application.ExecutablePath.Substring(0, j) + @"\picture\";
                                if (!Directory.Exists(SaveDir))
                                {
                                    Directory.CreateDirectory(SaveDir);
                                }
                                // The manage request carries SaveDir as SigSavePath, and the
                                // returned SigFileName is later opened from that same directory.
                                ManageRequest poManageRequest = new ManageRequest();
                                poManageRequest.TransType = poManageRequest.ParseTransType("GETSIGNATURE");
                                poManageRequest.EDCType = EDCType;
                                poManageRequest.Upload = Convert.ToInt32("0");
                                poManageRequest.SigSavePath = SaveDir;
                                pg.ManageRequest = poManageRequest;
                                ProcessTransResult procResult = pg.ProcessTrans();

                                if (procResult.Code == ProcessTransResultCode.OK)
                                {
                                    ManageResponse poManageResponse = pg.ManageResponse;
                                    if (poManageResponse != null && poManageResponse.ResultCode != null)
                                    {
                                        // An empty SigFileName skips both updates, but the result
                                        // is still logged.
                                        if (poManageResponse.SigFileName.Trim().Length > 0)
                                        {
                                            MyDBC myDBC = new MyDBC();
                                            // The file name is stored on the credittransinfonfc
                                            // row for InvNum, then the file's whole text goes into
                                            // SigCapture of the credittransinfomps row with the
                                            // same invoice.
                                            string strSql2 = "update  credittransinfonfc set SigFileName='" + MySqlHelper.EscapeString(poManageResponse.SigFileName) + "' where InvNum='" + SqlStr(InvNum) + "'";
                                            myDBC.UpdateDB(myDBC.Mysqlconn, strSql2);
                                            StreamReader br = File.OpenText(Path.Combine(Path.GetFullPath(SaveDir), poManageResponse.SigFileName));
                                            string oldValue = br.ReadToEnd();
                                            br.Close();
                                            string strSql = "update  credittransinfomps set SigCapture='" + MySqlHelper.EscapeString(oldValue) + "' where InvoiceID =" + InvNum + " ";
                                            myDBC.UpdateDB(myDBC.Mysqlconn, strSql);
                                            myDBC.Mysqlconn.Close();
                                            myDBC.Mysqlconn.Dispose();
                                            myDBC = null;
                                        }
                                        string sLog = "SignatureCapture:ResultCode=" + poManageResponse.ResultCode + "|ResultTxt=" + poManageResponse.ResultTxt + "|Response=" + poManageResponse.SigFileName + "|ECR SN:" + CNN.ECRSN;
                                        GlobalFunctions.WriteLog(sLog);
                                    }
                                    else
                                    {
                                        GlobalFunctions.WriteWarningLog("Error Code:" + poManageResponse.ResultCode + "Error Message:" + poManageResponse.ResultTxt + "|ECR SN:" + CNN.ECRSN);
                                    }
                                }
                                else
                                {
                                    GlobalFunctions.WriteWarningLog("SignatureCapture:Error Code:" + procResult.Code.ToString() + "|ECR SN:" + CNN.ECRSN);
                                }
                            }
                        }
                        string s1 = "ProcessCreditCard Response for InvNum=" + InvNum + " PONum=" + PONum;
                        s1 += ":ResultCode=" + ResultCode + "|ResultTxt=" + ResultTxt + "|RefNum=" + RefNum;
                        s1 += "|RequestedAmt=" + RequestedAmt + "|ApprovedAmt=" + ApprovedAmt + "|CardType=" + CardType + "|ResponseAuthCode=" + ResponseAuthCode;
                        s1 += "|AvsResponse=" + AvsResponse + "|CvResponse=" + CvResponse;
                        s1 += "|Timestamp=" + Timestamp + "|HostCode=" + HostCode + "|RemainingBalance=" + RemainingBalance;
                        s1 += "|ExtraBalance=" + ExtraBalance + "|HostResponse=" + HostResponse + "|BogusAccountNum=" + BogusAccountNum;
                        s1 += "|Message=" + Message + "|ResponseExtData=" + ResponseExtData;
                        GlobalFunctions.WriteLog(s1);
                    }
                    else
                    {
                       // No fields were copied, so the response fields keep their earlier values
                       // and nothing is saved.
                       GlobalFunctions.WriteWarningLog("Error Message:Unknown error: pg.PaymentResponse is null.Error Code:" + result_code + " Error Message:" + result_txt + "|ECR SN:" + ECRSN + "|ECR IP:" + CNN.ECRIP);
                    }
                }
                else if (result.Code == POSLink.ProcessTransResultCode.TimeOut)
                {
                    // Returns before the end of Run1 so CNN.NFCTransOK stays 0.
                    GlobalFunctions.WriteWarningLog("Error Message:Action Timeout.Error Code:" + result_code + " Error Message:" + result_txt + "|ECR SN:" + ECRSN + "|ECR IP:" + CNN.ECRIP);
                    return;
                }
                else
                {
                    GlobalFunctions.WriteWarningLog("Error Message:Error Processing Payment.Error Code:" + result_code + " Error Message:" + result_txt + "|ECR SN:" + ECRSN + "|ECR IP:" + CNN.ECRIP);
                    return;
                }
            }
            CNN.NFCTransOK = 1;
        }

        /// <summary>
        /// Returns whatever pg.GetReportedStatus reports, with no request sent.
        /// </summary>
        public int ECRStatus()
        {
            return pg.GetReportedStatus();
        }
        private void Run2()
        {
            while (true)
            {
                CNN.ECRstatus = pg.GetReportedStatus();
            }
        }

        /// <summary>
        /// Builds a PaymentRequest from the public fields, logs it, places it on pg and runs Run1
        /// on the calling thread, so the call blocks until the transaction ends. Amounts are
        /// entered as decimal strings and sent in cents, and an empty string is sent as empty.
        /// </summary>
        public void ProcessCreditCard()
        {
            // Reset so the flag only reads 1 after this transaction's Run1 reaches its end.
            CNN.NFCTransOK = 0;
            POSLink.PaymentRequest poPaymentRequest = new POSLink.PaymentRequest();
            poPaymentRequest.TenderType = TenderType;
            poPaymentRequest.TransType = TransType;
            if (Amount == "")
                poPaymentRequest.Amount = "";
            else
            {
                double dd = Convert.ToDouble(Amount);
                dd = dd * 100;
                string strAmount = System.Convert.ToString(dd);
                poPaymentRequest.Amount = strAmount;
            }

            if (TipAmt == "")
                poPaymentRequest.TipAmt = "";
            else
            {
                double dd = Convert.ToDouble(TipAmt);
                dd = dd * 100;
                string strTipAmount = System.Convert.ToString(dd);
                poPaymentRequest.TipAmt = strTipAmount;
            }

            if (TaxAmt == "")
                poPaymentRequest.TaxAmt = "";
            else
            {
                double dd = Convert.ToDouble(TaxAmt);
                dd = dd * 100;
                string strTaxAmount = System.Convert.ToString(dd);
                poPaymentRequest.TaxAmt = strTaxAmount;
            }
            poPaymentRequest.OrigRefNum = OrigRefNum;
            poPaymentRequest.InvNum = InvNum;
            poPaymentRequest.ClerkID = ClerkID;
            // An empty ECRRefNum leaves the request's own value untouched.
            if (ECRRefNum.Length > 0)
            {
                poPaymentRequest.ECRRefNum = ECRRefNum;
            }
            poPaymentRequest.PONum = PONum;
            if (Street.Length > 32) Street = Street.Substring(0, 32);
            poPaymentRequest.Street = Street;
            poPaymentRequest.Zip = Zip;
            // With signature capture configured and TransType 2 the tag is forced on; when it is
            // missing, ExtData is replaced by the tag alone, dropping any other content. In every
            // other case the tag is removed.
            if (CNN.boolConfig("ECRSignatureCapture") && TransType == 2)
            {
                if (ExtData.IndexOf("<SignatureCapture>1</SignatureCapture>") == -1) ExtData = "<SignatureCapture>1</SignatureCapture>";
            }
            else
            {
                ExtData = ExtData.Replace("<SignatureCapture>1</SignatureCapture>", "");
            }
            poPaymentRequest.ExtData = ExtData;
            poPaymentRequest.AuthCode = AuthCode;

            string strLog = "ProcessCreditCard Start:InvNum=" + InvNum + "|PONum=" + PONum;
            strLog += "|TenderType=" + TenderType + "|TransType=" + TransType + "|Amount=" + poPaymentRequest.Amount;
            strLog += "|TipAmt=" + poPaymentRequest.TipAmt + "|paymentRequest.TaxAmt=" + poPaymentRequest.TaxAmt + "|OrigRefNum=" + OrigRefNum;
            strLog += "|ClerkID=" + ClerkID + "|ECRRefNum=" + ECRRefNum;
            strLog += "|Street=" + Street + "|Zip=" + Zip + "|AuthCode=" + AuthCode + "|ExtData=" + ExtData;
            GlobalFunctions.WriteLog(strLog);
            // Must be assigned before Run1, which calls pg.ProcessTrans without building a request
            // itself.
            pg.PaymentRequest = poPaymentRequest;
            Run1();
        }

        /// <summary>
        /// Thread body for the wait form during ProcessBatch: it sets iThreadRunFlag to 1 before
        /// showing the form modally, and then this thread stays blocked until the form is hidden or
        /// closed.
        /// </summary>
        private void run3()
        {
            try
            {
                // Turns off WinForms cross-thread checking so ProcessBatch can call Hide on this
                // form from its own thread.
                Control.CheckForIllegalCrossThreadCalls = false;
                // Set before ShowDialog, so ProcessBatch's wait loop ends once this thread has
                // reached the dialog step.
                iThreadRunFlag = 1;

                // A disposed or already visible form is not shown again, and disposal between this
                // check and ShowDialog is caught below.
                if (!waitform_sample1.IsDisposed)
                {
                    if (!waitform_sample1.Visible)
                    {
                        waitform_sample1.ShowDialog();
                    }
                }
            }
            catch (ObjectDisposedException) { }
        }


       
        /// <summary>
        /// Runs a batch request while run3 shows a wait form on a separate STA thread, then copies
        /// the BatchResponse totals. On the accepted outcomes it marks this host's open
        /// credittransinfomps rows as closed and captured. Other outcomes are logged and shown in a
        /// frmShowMess dialog without any row change, except the "Unpack" case.
        /// </summary>
        public void ProcessBatch()
        {
            // An empty timestamp returns at once, with no request sent and no result field
            // changed.
            if (BatchTimestamp == "") return;
            POSLink.BatchRequest poBatchRequest = new POSLink.BatchRequest();
            poBatchRequest.EDCType = EDCType;
            poBatchRequest.TransType = BatchTransType;
            poBatchRequest.Timestamp = BatchTimestamp;

            // Cleared before the thread starts so the wait loop below cannot see a 1 left by an
            // earlier call; the flag is static and shared by every instance.
            iThreadRunFlag = 0;
            ThreadStart t2 = new ThreadStart(run3);
            Thread t = new Thread(t2);
            // ShowDialog on a WinForms form needs an STA thread.
            t.TrySetApartmentState(ApartmentState.STA);
            //显示GGS界面线程-----开始----------------
            t.Start();
            do
            {
            }
            while (!t.IsAlive);        //检查线程是否正常启动
            Thread.Sleep(1);

            //显示GGS界面线程-----结束----------------
            pg.BatchRequest = poBatchRequest;
            POSLink.ProcessTransResult procResult;
            // Blocking call on the caller's thread while run3 keeps the form displayed.
            procResult = pg.ProcessTrans();

            // Waits until run3 has set the flag; the field is volatile, so each pass reads it
            // again.
            while(true)
            {             
                if (iThreadRunFlag == 1 )
                    break;

            }
            //微妙的延迟,主要为了让显示GGS概要界面的线程完成后再关闭它.
            Thread.Sleep(100);
            //确保结算界面不在.
            try
            {
                // Any exception from Hide is swallowed so that result handling still runs.
                waitform_sample1.Hide();
            }
            catch { 
            }
            // Unlike Run1, result_code and result_txt keep the ProcessTrans code and message here;
            // the response codes go only to ResultCode and ResultTxt.
            result_code = procResult.Code.ToString();
            result_txt = procResult.Msg;
            if (procResult.Code == POSLink.ProcessTransResultCode.OK)
            {
               BatchResponse poBatchResponse = pg.BatchResponse;
               if (poBatchResponse != null && poBatchResponse.ResultCode != null)
               {
               
                   ResultCode = poBatchResponse.ResultCode;
                   ResultTxt = poBatchResponse.ResultTxt;
                   CreditCount = poBatchResponse.CreditCount;
                   CreditAmount = poBatchResponse.CreditAmount;
                   DebitCount = poBatchResponse.DebitCount;
                   DebitAmount = poBatchResponse.DebitAmount;

                   Timestamp = poBatchResponse.Timestamp;
                   TID = poBatchResponse.TID;
                   MID = poBatchResponse.MID;
                   HostTraceNum = poBatchResponse.HostTraceNum;
                   BatchNum = poBatchResponse.BatchNum;
                   ResponseAuthCode = poBatchResponse.AuthCode;
                   HostCode = poBatchResponse.HostCode;
                   HostResponse = poBatchResponse.HostResponse;
                   Message = poBatchResponse.Message;
                   ResponseExtData = poBatchResponse.ExtData;
                   string s = "ProcessBatch Response for below Timestamp=" + Timestamp;
                   s += ":ResultCode=" + ResultCode + "|ResultTxt=" + ResultTxt + "|CreditCount=" + CreditCount;
                   s += "|CreditAmount=" + CreditAmount + "|DebitCount=" + DebitCount + "|DebitAmount=" + DebitAmount + "|TID=" + TID;
                   s += "|MID=" + MID + "|HostTraceNum=" + HostTraceNum + "|BatchNum=" + BatchNum;
                   s += "|HostCode=" + HostCode + "|HostRespons=" + HostResponse; 
                   s += "|ResponseAuthCode=" + ResponseAuthCode;
                   s += "|Message=" + Message + "|ResponseExtData=" + ResponseExtData;

                   // Rows still open for this host (host equal to CNN.ECRSN) are marked closed and
                   // captured, both on "000000" and on "100023" with the text "NOT FOUND".
                   if (ResultCode == "000000")
                   {
                       MyDBC myDBC = new MyDBC();
                       string s1 = "update  credittransinfomps set IsCloseBatch =1,IsCaptured=1 where IsCloseBatch=0  and   host ='" + SqlStr(CNN.ECRSN) + "' ";
                       myDBC.UpdateDB(myDBC.Mysqlconn, s1);
                       myDBC.Mysqlconn.Close();
                       myDBC.Mysqlconn.Dispose();
                       myDBC = null;
                   }
                   else if (ResultCode == "100023" && ResultTxt == "NOT FOUND")
                   {
                      
                       MyDBC myDBC = new MyDBC();
                       string s1 = "update  credittransinfomps set IsCloseBatch =1,IsCaptured=1 where IsCloseBatch=0  and   host ='" + SqlStr(CNN.ECRSN) + "' ";
                       myDBC.UpdateDB(myDBC.Mysqlconn, s1);
                       myDBC.Mysqlconn.Close();
                       myDBC.Mysqlconn.Dispose();
                       myDBC = null;
                   }
                   // The response is logged after any row update.
                   GlobalFunctions.WriteLog(s);
               }
               else
               {
                   GlobalFunctions.WriteWarningLog("Error Message:Unknown error: BatchResponse is null.Error Code:" + result_code + "Error Message:" + result_txt + "|ECR SN:" + ECRSN + "|ECR IP:" + CNN.ECRIP);
                   frmShowMess f = new frmShowMess("Unknown error: \r\nBatchResponse is null.\r\nError Code:" + result_code + "\r\nError Message:" + result_txt+ "\r\nECR IP:" + CNN.ECRIP+ "\r\nECR SN:" + ECRSN);
                             f.ShowDialog(); f.Dispose(); 
               }
           }
           else if (procResult.Code == POSLink.ProcessTransResultCode.TimeOut)
           {
               GlobalFunctions.WriteWarningLog("Error Message:Action Timeout.Error Code:" + result_code + "Error Message:" + result_txt + "|ECR IP:" + CNN.ECRIP + "|ECR SN:" + ECRSN);
               frmShowMess f = new frmShowMess("Action Timeout.\r\nError Code:" + result_code + "\r\nError Message:" + result_txt + "\r\nECR IP:" + CNN.ECRIP + "\r\nECR SN:" + ECRSN);
               f.ShowDialog(); f.Dispose(); 
           }
           else if (result_txt.IndexOf("Unpack")!=-1) {
               MyDBC myDBC = new MyDBC();
               string s1 = "update  credittransinfomps set IsCloseBatch =1,IsCaptured=1 where IsCloseBatch=0  and   host ='" + SqlStr(CNN.ECRSN) + "' ";
               myDBC.UpdateDB(myDBC.Mysqlconn, s1);
               myDBC.Mysqlconn.Close();
               myDBC.Mysqlconn.Dispose();
               myDBC = null;
               GlobalFunctions.WriteWarningLog("Close batch Update :Code:" + result_code + " Message:" + result_txt + "|ECR IP:" + CNN.ECRIP + "|ECR SN:" + ECRSN);
               
           }
           else
           {
               GlobalFunctions.WriteWarningLog("Error Processing Manage:Error Code:" + result_code + "Error Message:" + result_txt + "|ECR IP:" + CNN.ECRIP + "|ECR SN:" + ECRSN);
               frmShowMess f = new frmShowMess("Error Processing Manage:\r\nError Code:" + result_code + "\r\nError Message:" + result_txt + "\r\nECR IP:" + CNN.ECRIP + "\r\nECR SN:" + ECRSN);
               f.ShowDialog(); f.Dispose(); 
           }
        }
        /// <summary>
        /// Fills ECRSN from the SN of an INIT manage response, or with a fixed value in fake mode.
        /// Only the instance field changes, not CNN.ECRSN, and failures are logged and shown in a
        /// dialog.
        /// </summary>
        public void getECRSN()
        {
            if (CNN.boolConfig("isFakeIPN"))
            {
                ResultCode = "000000";
                ResultTxt = "OK";
                ECRSN = "12345678";
                result_code = ResultCode;
                result_txt = ResultTxt;
            }
            else
            {
                GlobalFunctions.WriteLog("get ECR SN:Start");
                POSLink.ManageRequest poManageRequest = new POSLink.ManageRequest();
                poManageRequest.TransType = poManageRequest.ParseTransType("INIT");
                poManageRequest.Upload = Convert.ToInt32("0");
                pg.ManageRequest = poManageRequest;
                POSLink.ProcessTransResult procResult = pg.ProcessTrans();
                result_code = procResult.Code.ToString();
                result_txt = procResult.Msg;
                // On failure ECRSN keeps its previous value, and result_code and result_txt keep
                // the ProcessTrans code and message.
                if (procResult.Code == POSLink.ProcessTransResultCode.OK)
                {
                    ManageResponse poManageResponse = pg.ManageResponse;
                    if (poManageResponse != null && poManageResponse.ResultCode != null)
                    {
                        ResultCode = poManageResponse.ResultCode;
                        ResultTxt = poManageResponse.ResultTxt;
                        ECRSN = poManageResponse.SN;
                        string sLog = "get ECR SN" + ":ResultCode=" + ResultCode + "|ResultTxt=" + ResultTxt + "|ECR SN=" + ECRSN;
                        GlobalFunctions.WriteLog(sLog);
                    }
                    else
                    {
                        GlobalFunctions.WriteWarningLog("Error Code:" + result_code + "Error Message:" + result_txt + "|ECR IP:" + CNN.ECRIP + "|ECR SN:" + ECRSN);
                        frmShowMess f = new frmShowMess("Error Code:" + result_code + "\r\nError Message:" + result_txt + "\r\nECR IP:" + CNN.ECRIP + "\r\nECR SN:" + ECRSN);
                        f.ShowDialog(); f.Dispose(); 
                    }
                }
                else if (procResult.Code == POSLink.ProcessTransResultCode.TimeOut)
                {
                    GlobalFunctions.WriteWarningLog("Error Message:Action Timeout.Error Code:" + result_code + "Error Message:" + result_txt + "|ECR IP:" + CNN.ECRIP + "|ECR SN:" + ECRSN);
                    frmShowMess f = new frmShowMess("Action Timeout.\r\nError Code:" + result_code + "\r\nError Message:" + result_txt + "\r\nECR IP:" + CNN.ECRIP + "\r\nECR SN:" + ECRSN);
                    f.ShowDialog(); f.Dispose(); 
                }
                else
                {
                    GlobalFunctions.WriteWarningLog("Error Processing Manage:Error Code:" + result_code + "Error Message:" + result_txt + "|ECR IP:" + CNN.ECRIP + "|ECR SN:" + ECRSN);
                    frmShowMess f = new frmShowMess("Error Processing Manage:\r\nError Code:" + result_code + "\r\nError Message:" + result_txt + "\r\nECR IP:" + CNN.ECRIP + "\r\nECR SN:" + ECRSN);
                    f.ShowDialog(); f.Dispose(); 
                }
            }
         
        }

        /// <summary>
        /// Turns a cent amount string into a two-decimal string, e.g. "1250" gives 12.5, formatted
        /// as "12.50"; blank or unparsable input gives "0.00".
        /// </summary>
        private string ToDoubStr(string str)
        {
          
            if (str.Trim().Length == 0) return "0.00";
            double d;
            try
            {
                d = double.Parse(str.Trim());
            }
            catch
            {
                return "0.00";
            }
            return Globals.StringFormat(d / 100, "0.00");
        }

        /// <summary>
        /// Subtracts the tip from the authorized amount, both already decimal strings, e.g. "12.50"
        /// and "2.00" give "10.50". A blank or unparsable authorized amount gives "0.00", and an
        /// unparsable tip counts as 0.
        /// </summary>
        private string getPurchase(string strAuth,string strTip)
        {

            if (strAuth.Trim().Length == 0) return "0.00";
            double d;
            try
            {
                d = double.Parse(strAuth.Trim());
            }
            catch
            {
                return "0.00";
            }

            double d2;
            try
            {
                d2 = double.Parse(strTip.Trim());
            }
            catch
            {
                d2 = 0;
            }
            return Globals.StringFormat(d - d2, "0.00");
        }

        /// <summary>
        /// Escapes a value for a quoted MySQL string literal, with null turned into an empty string
        /// first.
        /// </summary>
        private static string SqlStr(string value)
        {
            return MySqlHelper.EscapeString(value ?? "");
        }

        /// <summary>
        /// Writes the current response fields to the database on its own connection: always one
        /// insert into credittransinfonfc, then at most one statement in strSql and one in strSql2,
        /// chosen by TransType. ExpDate, FirstName, LastName and CreditHolder are parsed from
        /// ResponseExtData first because the credittransinfomps statements use them.
        /// </summary>
        public void SaveTransResult()
        {
            MyDBC myDBC = new MyDBC();
            // TimStamp columns get the time from MainLib.GetServerDateTime, not the response
            // Timestamp.
            DateTime dt = MainLib.GetServerDateTime();

            string strSql = "";
            string strSql2 = "";
            string ss = "insert into  credittransinfonfc(InvNum,PONum,TenderType,TransType,OrigRefNum,ECRRefNum,RequestedAmt,ApprovedAmt,TipAmt,TaxAmt,";
            ss += "RemainingBalance,ExtraBalance,AuthCode,ResponseAuthCode,BogusAccountNum,CardType,CvResponse,HostCode,HostResponse,Message,";
            ss += "RefNum,ResultCode,ResultTxt,Timstamp,ExtData,ResponseExtData,EDCType,CreditCount,CreditAmount,DebitCount,DebitAmount,TID,MID,HostTraceNum,BatchNum,host) ";
            ss += " values('" + SqlStr(InvNum) + "','" + SqlStr(PONum) + "','" + TenderType + "','" + TransType + "','" + SqlStr(OrigRefNum) + "','";
            ss += SqlStr(ECRRefNum) + "','" + SqlStr(RequestedAmt) + "','" + SqlStr(ApprovedAmt) + "','" + SqlStr(TipAmt) + "','" + SqlStr(TaxAmt) + "',";
            ss += "'" + SqlStr(RemainingBalance) + "','" + SqlStr(ExtraBalance) + "','" + SqlStr(AuthCode) + "','" + SqlStr(ResponseAuthCode) + "','" + SqlStr(BogusAccountNum) + "','" + SqlStr(CardType) + "','" + SqlStr(CvResponse) + "','";
            ss += SqlStr(HostCode) + "','" + SqlStr(HostResponse) + "','" + SqlStr(Message) + "',";
            ss += "'" + SqlStr(RefNum) + "','" + SqlStr(ResultCode) + "','" + SqlStr(ResultTxt) + "','" + SqlStr(Timestamp) + "','"+SqlStr(ExtData)+"','" + SqlStr(ResponseExtData) + "','" + EDCType + "','";
            ss += SqlStr(CreditCount) + "','" + SqlStr(CreditAmount) + "','" + SqlStr(DebitCount) + "','" + SqlStr(DebitAmount) + "','" + SqlStr(TID) + "','" + SqlStr(MID) + "','" + SqlStr(HostTraceNum) + "','" + SqlStr(BatchNum) + "','"+SqlStr(CNN.ECRSN)+"') ";
            myDBC.UpdateDB(myDBC.Mysqlconn, ss);
            // Apostrophes are shown as "|" in the log copy of the statement.
            GlobalFunctions.WriteLog("NFC Save Trans Result:" + ss.Replace("'", "|").Replace("'", "|"));
            if (Message.ToString().Trim() == "PRTL SALE") GlobalFunctions.WriteLog("NFC PRTL SALE:RequestedAmt=" + RequestedAmt + "|ApprovedAmt=" + ApprovedAmt);
            string hostEntryMode = "";
            // 13 is the length of "<PLEntryMode>", so the one character right after the tag
            // becomes hostEntryMode, which is stored in the Track2 column.
            if (ResponseExtData.IndexOf("<PLEntryMode>") != -1 && ResponseExtData.IndexOf("</PLEntryMode>") != -1)
            {
                string s2;
                s2 = ResponseExtData.Substring(ResponseExtData.IndexOf("<PLEntryMode>") + 13);
                hostEntryMode = s2.Substring(0, 1);
            }

            if (ResponseExtData.IndexOf("<ExpDate>") != -1 && ResponseExtData.IndexOf("</ExpDate>") != -1)
            {
                string s2;
                // 9 is the length of "<ExpDate>"; the value runs up to the closing tag, e.g.
                // "<ExpDate>0419</ExpDate>" gives "0419".
                s2 = ResponseExtData.Substring(ResponseExtData.IndexOf("<ExpDate>") + 9);
                ExpDate = s2.Substring(0, s2.IndexOf("</ExpDate>"));
            }

            if (ResponseExtData.IndexOf("<PLNameOnCard>") != -1 && ResponseExtData.IndexOf("</PLNameOnCard>") != -1)
            {
                string s2;
                // 14 is the length of "<PLNameOnCard>"; quotes become spaces before the closing
                // tag is searched, and the whole name is kept in CreditHolder.
                s2 = ResponseExtData.Substring(ResponseExtData.IndexOf("<PLNameOnCard>") + 14);
                s2 = s2.Replace("'", " ").Replace("\"", " ");
                LastName = s2.Substring(0, s2.IndexOf("</PLNameOnCard>"));
                CreditHolder = LastName;

                // Text before the first slash goes to FirstName and the rest to LastName, e.g.
                // "X/Y" gives "X" and "Y". With a slash at index 0 or none, the whole text stays
                // in LastName and FirstName keeps its earlier value. Both are then cut to 20
                // characters.
                int k1 = LastName.IndexOf("/");
                if (k1 > 0)
                {
                    FirstName = LastName.Substring(0, k1);
                    LastName = LastName.Substring(k1 + 1);
                }
                if (FirstName.Length > 20) FirstName = FirstName.Substring(0, 20);
                if (LastName.Length > 20) LastName = LastName.Substring(0, 20);
            }
            // Types without a case, such as 7, write only the credittransinfonfc row.
            switch (TransType)
            {
                case 1:/*Sale*/
                case 6:/*Return*/
                    strSql = "insert into  credittransinfomps(InvoiceID, CClastfor,AcctNo, CardType, AmountAuthorize, AmountGratuity,TimStamp, AvsZip, ";
                    strSql += "AuthCode, TranCode, RecordNo, OperatorID,cvvdata,AvsAddress,AcqRefData,TransactionIDVCode,VarLenFIDValue,isVoid,FirstName,LastName,ExpDate,Track2,AmountPurchase,host) ";
                    // InvNum and ClerkID go in unquoted, so both must be numeric strings;
                    // AmountPurchase is the approved amount minus the tip, through getPurchase.
                    strSql += "  values(" + InvNum + ",'" + SqlStr(BogusAccountNum.Length > 4 ? BogusAccountNum.Substring(BogusAccountNum.Length - 4) : BogusAccountNum) + "', '" + SqlStr(BogusAccountNum) + "','" + SqlStr(CardType) + "',";
                    strSql += ToDoubStr(ApprovedAmt) + "," + ToDoubStr(TipAmt) + " ," + CNN.GetDateStr(dt) + ",'" + SqlStr(Zip) + "',";
                    strSql += "'" + SqlStr(ResponseAuthCode) + "','" + CNN.TransType[TransType] + "','" + SqlStr(ResultCode) + "'," + ClerkID + ",'" + SqlStr(CvResponse) + "','"+SqlStr(AvsResponse.Replace("'", " ")) + "','";
                    strSql += SqlStr(ResultTxt + " " + Message) + "','" + SqlStr(RefNum) + "','" + SqlStr(ECRRefNum) + "',0,'" + SqlStr(FirstName.Replace("'", " ")) + "','" + SqlStr(LastName.Replace("'", " ")) + "','"+SqlStr(ExpDate)+"','"+SqlStr(hostEntryMode)+"'," + getPurchase(ToDoubStr(ApprovedAmt),ToDoubStr(TipAmt)) + " ,'" + SqlStr(CNN.ECRSN) + "' )";
                    break;
                case 2:/*Auth Only*/
                    strSql = "insert into  credittransinfomps(InvoiceID, CClastfor,AcctNo, CardType, AmountAuthorize, AmountGratuity,TimStamp, AvsZip, ";
                    // Auth Only rows start with IsCaptured 0 and IsCloseBatch 0, so a later case 5
                    // capture or ProcessBatch sets them.
                    strSql += "AuthCode, TranCode, RecordNo, OperatorID,cvvdata,AvsAddress,AcqRefData,TransactionIDVCode,VarLenFIDValue,isVoid,FirstName,LastName,ExpDate,Track2,AmountPurchase,IsCaptured,IsCloseBatch,host ) ";
                    strSql += "  values(" + InvNum + ",'" + SqlStr(BogusAccountNum) + "', '" + SqlStr(BogusAccountNum) + "','" + SqlStr(CardType) + "',";
                    strSql += ToDoubStr(ApprovedAmt) + "," + ToDoubStr(TipAmt) + " ," + CNN.GetDateStr(dt) + ",'" + SqlStr(Zip) + "',";
                    strSql += "'" + SqlStr(ResponseAuthCode) + "','" + CNN.TransType[TransType] + "','" + SqlStr(ResultCode) + "'," + ClerkID + ",'" + SqlStr(CvResponse) + "','" + SqlStr(AvsResponse.Replace("'", " ")) + "','";
                    strSql += SqlStr(ResultTxt + " " + Message) + "','" + SqlStr(RefNum) + "','" + SqlStr(ECRRefNum) + "',0,'" + SqlStr(FirstName.Replace("'", " ")) + "','" + SqlStr(LastName.Replace("'", " ")) + "','" + SqlStr(ExpDate) + "','"+SqlStr(hostEntryMode)+"'," + getPurchase(ToDoubStr(ApprovedAmt),ToDoubStr(TipAmt)) + " ,0,0,'" + SqlStr(CNN.ECRSN) + "' )";
                    break;
                case 3://Forced
                    strSql = "insert into  credittransinfomps(InvoiceID, CClastfor,AcctNo, CardType, AmountAuthorize, AmountGratuity,TimStamp, AvsZip, ";
                    // Forced rows are stored already captured and closed, with the caller's
                    // AuthCode in RefNo.
                    strSql += "AuthCode, TranCode, RecordNo, OperatorID,cvvdata,AvsAddress,AcqRefData,TransactionIDVCode,VarLenFIDValue,isVoid,FirstName,LastName,ExpDate,Track2,AmountPurchase,IsCaptured,IsCloseBatch,host,RefNo ) ";
                    strSql += "  values(" + InvNum + ",'" + SqlStr(BogusAccountNum) + "', '" + SqlStr(BogusAccountNum) + "','" + SqlStr(CardType) + "',";
                    strSql += ToDoubStr(ApprovedAmt) + "," + ToDoubStr(TipAmt) + " ," + CNN.GetDateStr(dt) + ",'" + SqlStr(Zip) + "',";
                    strSql += "'" + SqlStr(ResponseAuthCode) + "','" + CNN.TransType[TransType] + "','" + SqlStr(ResultCode) + "'," + ClerkID + ",'" + SqlStr(CvResponse) + "','" + SqlStr(AvsResponse.Replace("'", " ")) + "','";
                    strSql += SqlStr(ResultTxt + " " + Message) + "','" + SqlStr(RefNum) + "','" + SqlStr(ECRRefNum) + "',0,'" + SqlStr(FirstName.Replace("'", " ")) + "','" + SqlStr(LastName.Replace("'", " ")) + "','" + SqlStr(ExpDate) + "','"+SqlStr(hostEntryMode)+"'," + getPurchase(ToDoubStr(ApprovedAmt), ToDoubStr(TipAmt)) + " ,1,1,'" + SqlStr(CNN.ECRSN) + "','" + SqlStr(AuthCode) + "' )";
                    break;
                case 4:/*Return*/
                    strSql = "insert into  credittransinfomps(InvoiceID, CClastfor,AcctNo, CardType, AmountAuthorize, AmountGratuity,TimStamp, AvsZip, ";
                    // The new row is stored as void and closed, and strSql2 then marks the rows of
                    // the original invoice InvoiceID1 void as well.
                    strSql += "AuthCode, TranCode, RecordNo, OperatorID,cvvdata,AvsAddress,AcqRefData,TransactionIDVCode,VarLenFIDValue,isVoid,FirstName,LastName,IsCaptured,IsCloseBatch,host) ";
                    strSql += "  values(" + InvNum + ",'" + SqlStr(BogusAccountNum) + "', '" + SqlStr(BogusAccountNum) + "','" + SqlStr(CardType) + "',";
                    strSql += ToDoubStr(ApprovedAmt) + "," + ToDoubStr(TipAmt) + " ," + CNN.GetDateStr(dt) + ",'" + SqlStr(Zip) + "',";
                    strSql += "'" + SqlStr(ResponseAuthCode) + "','" + CNN.TransType[TransType] + "','" + SqlStr(ResultCode) + "'," + ClerkID + ",'" + SqlStr(CvResponse) + "','" + SqlStr(AvsResponse.Replace("'", " "))+ "','";
                    strSql += SqlStr(ResultTxt + " " + Message) + "','" + SqlStr(RefNum) + "','" + SqlStr(ECRRefNum) + "',1,'" + SqlStr(FirstName.Replace("'", " ")) + "','" + SqlStr(LastName.Replace("'", " "))  + "',1,1,'" + SqlStr(CNN.ECRSN) + "' )";
                    strSql2 = "update  credittransinfomps set IsCaptured=1,IsVoid=1,IsCloseBatch =1 where InvoiceID = " + InvoiceID1 + "";
                    break;
                case 5://Sale Captures
                    // Marks the existing rows of InvNum captured without inserting a row.
                    strSql = "update  credittransinfomps set IsCaptured =1 where InvoiceID = " + InvNum + "";
                    break;

                //Sale Adjusting
                case 10:
                    // Setting TimStamp to itself keeps its value in this update; in MySQL this
                    // also stops an automatic on-update timestamp from changing it.
                    strSql = "update  credittransinfomps set   IsAdjusting=1,TimStamp=TimStamp where InvoiceID = " + InvNum + "";
                    break;

                case 15:/*Void*/
                    strSql = "insert into  credittransinfomps(InvoiceID, CClastfor,AcctNo, CardType, AmountPurchase,AmountAuthorize, AmountGratuity,TimStamp, AvsZip, ";
                    strSql += "AuthCode, TranCode, RecordNo, OperatorID,cvvdata,AvsAddress,AcqRefData,TransactionIDVCode,VarLenFIDValue,isVoid,FirstName,LastName,ExpDate,IsCaptured,IsCloseBatch,host) ";
                    strSql += "  values(" + InvNum + ",'" + SqlStr(BogusAccountNum) + "', '" + SqlStr(BogusAccountNum) + "','" + SqlStr(CardType) + "',";
                    strSql += ToDoubStr(ApprovedAmt + TipAmt) + "," + ToDoubStr(ApprovedAmt) + "," + ToDoubStr(TipAmt) + " ," + CNN.GetDateStr(dt) + ",'" + SqlStr(Zip) + "',";
                    strSql += "'" + SqlStr(ResponseAuthCode) + "','" + CNN.TransType[TransType] + "','" + SqlStr(ResultCode) + "'," + ClerkID + ",'" + SqlStr(CvResponse) + "','" + SqlStr(AvsResponse.Replace("'", " ")) + "','";
                    strSql += SqlStr(ResultTxt + " " + Message) + "','" + SqlStr(RefNum) + "','" + SqlStr(ECRRefNum) + "',1,'" + SqlStr(FirstName.Replace("'", " ")) + "','" + SqlStr(LastName.Replace("'", " "))+ "','"+SqlStr(ExpDate)+"',1,1,'" + SqlStr(CNN.ECRSN) + "' )";
                    strSql2 = "update  credittransinfomps set IsCaptured=1,IsVoid=1,IsCloseBatch =1 where InvoiceID = " + InvoiceID1 + "";
                    break;
                case 16:/*Server Sale Void*/
                case 17:/*Server Return Void*/
                    // These cases only mark InvoiceID1 and insert no row; because strSql stays
                    // empty, CNN.SureNFC is not called for them.
                    strSql2 = "update  credittransinfomps set  IsVoid=1,IsCaptured=1,IsCloseBatch =1 where InvoiceID = " + InvoiceID1 + "";
                    break;
                case 18:/*Offline Void*/
                    // Offline Void marks the rows of InvNum itself rather than those of
                    // InvoiceID1.
                    strSql = "update  credittransinfomps set  IsVoid=1,IsCaptured=1,IsCloseBatch =1 where InvoiceID = " + InvNum + "";
                    break;
                case 19:/*Stand Alone Void*/
                    strSql2 = "update  credittransinfomps set  IsVoid=1,IsCaptured=1,IsCloseBatch =1 where InvoiceID = " + InvoiceID1 + "";
                    break;
                default:
                    break;
            }  
            // strSql runs before strSql2, and only strSql is also passed to CNN.SureNFC, together
            // with InvNum as an integer.
            if (strSql != "")
            {
                myDBC.UpdateDB(myDBC.Mysqlconn, strSql);
                CNN.SureNFC(Convert.ToInt32(InvNum), strSql);
                GlobalFunctions.WriteLog("CreditSave Sql:" + strSql.Replace("'", "|").Replace("'", "|"));
            }
            if (strSql2 != "")
            {
                myDBC.UpdateDB(myDBC.Mysqlconn, strSql2);
                GlobalFunctions.WriteLog("CreditSave Sql:" + strSql2.Replace("'", "|").Replace("'", "|"));
            
            }
            // Closed only after both statements have run on this connection.
            myDBC.Mysqlconn.Close();
            myDBC.Mysqlconn.Dispose();
            myDBC = null;
        }

        /// <summary>
        /// Reads KEY=value lines from commsetting.ini in the working directory into a CommSetting
        /// and assigns it to pg. Lines without '=' or with nothing after it are skipped, keys must
        /// match exactly and case-sensitively, and values are trimmed.
        /// </summary>
        private void NFCcommsetting() 
        {
            // A missing file shows a message and returns, leaving pg without these settings.
            if (!File.Exists("commsetting.ini"))
            {
                frmShowMess f = new frmShowMess("Error:\r\nPLease Check commsetting.ini");
                f.ShowDialog(); f.Dispose(); 
                return;
            }
            POSLink.CommSetting comSetting = new POSLink.CommSetting();
            string lineString;

            FileStream fs = new FileStream("commsetting.ini", FileMode.OpenOrCreate);
            StreamReader sr = new StreamReader(fs);
            int index;
            string type="";
            string content="";

            lineString = sr.ReadLine();
            while (lineString != null)
            {               
                index = lineString.IndexOf("=");
                if(index ==-1)
                {
                    lineString = sr.ReadLine();
                    continue;
                }
                type = lineString.Substring(0, index);
                // len counts the '=' and what follows, so 1 means an empty value; e.g.
                // "PORT=10009" gives index 4, len 6 and content "10009".
                int len = lineString.Length - index;
                if (len == 1)
                {
                    lineString = sr.ReadLine();
                    continue;
                }
                content = lineString.Substring(index + 1, len - 1);
                if (type == "PORT")
                {
                    comSetting.DestPort = content.Trim();
                }
                else if (type == "IP")
                {
                    comSetting.DestIP = content.Trim();
                    // IP is also copied to CNN.ECRIP, which the warning logs include.
                    CNN.ECRIP = content.Trim();
                }
                else if (type == "SERIALPORT")
                {
                    comSetting.SerialPort = content.Trim();
                }
                else if (type == "TIMEOUT")
                {
                    comSetting.TimeOut = content.Trim();
                    // Convert.ToInt32 throws on a non-numeric TIMEOUT, and an empty value leaves
                    // OpTimeout unchanged.
                    if (content.Trim().Length > 0) OpTimeout = Convert.ToInt32(content.Trim());

                    if (OpTimeout == -1) OpTimeout = 120000;
                }
                else if (type == "CommType")
                {
                    comSetting.CommType = content.Trim();
                }
                lineString = sr.ReadLine();
            }

            fs.Close();
            sr.Close();

            // Assigned only after the whole file has been read.
            pg.CommSetting = comSetting;
        }
        /// <summary>
        /// Static and volatile: shared by all instances and read fresh by ProcessBatch's wait loop,
        /// which exits once run3 sets it to 1.
        /// </summary>
        private static volatile int iThreadRunFlag = 0;

       
    }
}
